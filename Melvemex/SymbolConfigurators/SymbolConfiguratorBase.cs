using System.Linq;
using Autodesk.Revit.DB;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services;
using Melvemex.Revit.Utils;

namespace SymbolConfigurators
{
    /// <summary>
    /// Base of the symbol configurators: fills the family's symbol named FamilySymbolName.
    /// </summary>
    public abstract class SymbolConfiguratorBase
    {
        protected SymbolConfiguratorBase(Family family, CreationSettings settings)
        {
            Family = family;
        }

        protected Family Family { get; }

        protected abstract string FamilySymbolName { get; }

        public abstract void ConfigureSymbol(FamilySymbol familySymbol);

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
                TransactionWrapper.Wrap(document, Melvemex.StringTable.Get(247746), () =>
                {
                    familySymbol = (FamilySymbol)symbols.First().Duplicate(FamilySymbolName);
                });
            }
            ConfigureSymbol(familySymbol);
            return familySymbol;
        }
    }
}
