using System.Linq;
using Autodesk.Revit.DB;

namespace JEFPJHGMDHAONNDIIDJCLBJCCOIHCIMJCNEB
{
    /// <summary>
    /// Base of the symbol configurators: fills the family's symbol named FamilySymbolName.
    /// </summary>
    public abstract class EHHLCEEFPBIGFFCIENJBLLGLKFGNIHCMLIOH
    {
        protected EHHLCEEFPBIGFFCIENJBLLGLKFGNIHCMLIOH(Family family, HJOIGFKKIEOJBGAJPNEKHOKKAILDFNMCNFGE.APLABDKMHFPAAKNMMLPEABKDALOFGNPHENJK settings)
        {
            Family = family;
        }

        protected Family Family { get; }

        protected abstract string FamilySymbolName { get; }

        public abstract void DOHIDLIPBHFAMACKPJPIBCBDHLNMEPKOJANB(FamilySymbol familySymbol);

        /// <summary>
        /// Takes the symbol named FamilySymbolName, or makes it as a copy of the family's first
        /// symbol, fills it and returns it.
        /// </summary>
        public FamilySymbol Configure()
        {
            Document document = Family.Document;
            FamilySymbol[] symbols = Family.GetFamilySymbolIds().Select(document.GetElement).Cast<FamilySymbol>().ToArray();
            FamilySymbol familySymbol = symbols.FirstOrDefault(symbol => symbol.Name == FamilySymbolName);
            if (familySymbol == null)
            {
                MAJPCNDDPHHJDIFHCHFBGOEJKPEBEMKEDJGL.ENNBBDIFLEPAKMKJOADBEPANGDHJJDEMLEKD.Wrap(document, GFJCEBPDODOEGMAMADBHFPKAONKAAJDPIIJO.IINOELJGMKNPEJLHLPENHEGKMDOIAODCCMMP.IJNPANGFJAOJIECLPMEAGPENGNDJLOINLIDE(247746), () =>
                {
                    familySymbol = (FamilySymbol)symbols.First().Duplicate(FamilySymbolName);
                });
            }
            DOHIDLIPBHFAMACKPJPIBCBDHLNMEPKOJANB(familySymbol);
            return familySymbol;
        }
    }
}
