using Autodesk.Revit.DB;

namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.ElementProxies
{
    /// <summary>
    /// The parameters of a cover symbol.
    /// </summary>
    public class CoverSymbolProxy : FamilySymbolProxy
    {
        public CoverSymbolProxy(FamilySymbol familySymbol) : base(familySymbol)
        {
        }

        public void FFICLDJDCKFJKOFKMAJPCBADBBALEGAIDHLE(string coverType) => Set(nameof(FFICLDJDCKFJKOFKMAJPCBADBBALEGAIDHLE), coverType);

        public void EEJOFAILJACKBPJGDMHLJDHPGCEJEGHBJACL(string functionId) => Set(nameof(EEJOFAILJACKBPJGDMHLJDHPGCEJEGHBJACL), functionId);

        public void EEPGJLBKDIELAPBPDJBPHOAFDMFOPEDDCGIP(int numberOfRepresentation) => Set(nameof(EEPGJLBKDIELAPBPDJBPHOAFDMFOPEDDCGIP), numberOfRepresentation);
    }
}
