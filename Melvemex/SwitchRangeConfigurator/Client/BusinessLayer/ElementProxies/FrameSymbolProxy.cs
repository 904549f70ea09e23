using Autodesk.Revit.DB;

namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.ElementProxies
{
    /// <summary>
    /// The parameters of a frame symbol; the three angles are in radians.
    /// </summary>
    public class FrameSymbolProxy : FamilySymbolProxy
    {
        public FrameSymbolProxy(FamilySymbol familySymbol) : base(familySymbol)
        {
        }

        public void OMHIGBBCGKOJOKMOPEBOKHOJGHAIPALCONIL(string frameType) => Set(nameof(OMHIGBBCGKOJOKMOPEBOKHOJGHAIPALCONIL), frameType);

        public void APKBAKEGBIEPIDNGHBINPFDGMPEKKHFOBNOO(int numberOfGangs) => Set(nameof(APKBAKEGBIEPIDNGHBINPFDGMPEKKHFOBNOO), numberOfGangs);

        public void KNBCALKMNEOHLIILOJCLHKCEHDCELJFIHHLN(double gangWidth) => Set(nameof(KNBCALKMNEOHLIILOJCLHKCEHDCELJFIHHLN), gangWidth);

        public void OAOEIMAIIJCGEMBANMJMOCLLNBLILHGAHBOD(double gangHeight) => Set(nameof(OAOEIMAIIJCGEMBANMJMOCLLNBLILHGAHBOD), gangHeight);

        public void MKBNCGDBEPILJLBEHILENKKABDGMIMBCLNKL(double roundingGang) => Set(nameof(MKBNCGDBEPILJLBEHILENKKABDGMIMBCLNKL), roundingGang);

        public void FPLKEDIAIILNMHGOAKDNEEMKKJPHBOBBHAMN(double thickness) => Set(nameof(FPLKEDIAIILNMHGOAKDNEEMKKJPHBOBBHAMN), thickness);

        public void GMLIBPHAHJOKNLFEPFMFFOPCIIDKCKHLONLN(double angle) => Set(nameof(GMLIBPHAHJOKNLFEPFMFFOPCIIDKCKHLONLN), angle);

        public void LOHJFHLADANNKMCJCDJJNAADCDFFKKIGJPLN(double angle) => Set(nameof(LOHJFHLADANNKMCJCDJJNAADCDFFKKIGJPLN), angle);

        public void JILJPNFAIEJJKGMPHPBKKHFEOBGFMOGFKOEN(double angle) => Set(nameof(JILJPNFAIEJJKGMPHPBKKHFEOBGFMOGFKOEN), angle);
    }
}
