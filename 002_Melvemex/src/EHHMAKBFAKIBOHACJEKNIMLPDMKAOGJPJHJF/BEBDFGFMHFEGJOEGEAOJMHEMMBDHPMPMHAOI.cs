using Autodesk.Revit.DB;

namespace EHHMAKBFAKIBOHACJEKNIMLPDMKAOGJPJHJF
{
    /// <summary>
    /// The parameters of a cover symbol.
    /// </summary>
    public class BEBDFGFMHFEGJOEGEAOJMHEMMBDHPMPMHAOI : FamilySymbolProxy
    {
        public BEBDFGFMHFEGJOEGEAOJMHEMMBDHPMPMHAOI(FamilySymbol familySymbol) : base(familySymbol)
        {
        }

        public void FFICLDJDCKFJKOFKMAJPCBADBBALEGAIDHLE(string coverType) => Set(nameof(FFICLDJDCKFJKOFKMAJPCBADBBALEGAIDHLE), coverType);

        public void EEJOFAILJACKBPJGDMHLJDHPGCEJEGHBJACL(string functionId) => Set(nameof(EEJOFAILJACKBPJGDMHLJDHPGCEJEGHBJACL), functionId);

        public void EEPGJLBKDIELAPBPDJBPHOAFDMFOPEDDCGIP(int numberOfRepresentation) => Set(nameof(EEPGJLBKDIELAPBPDJBPHOAFDMFOPEDDCGIP), numberOfRepresentation);
    }
}
