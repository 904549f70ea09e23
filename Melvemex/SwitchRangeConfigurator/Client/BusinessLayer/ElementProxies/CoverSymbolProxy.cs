using Autodesk.Revit.DB;

namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.ElementProxies
{
    /// <summary>
    /// The parameters of a cover symbol.
    /// </summary>
    public class CoverSymbolProxy : FamilySymbolProxy
    {
        /// <summary>
        /// The symbol needs the cover parameters as well as the common ones.
        /// </summary>
        public CoverSymbolProxy(FamilySymbol familySymbol) : base(familySymbol)
        {
        }

        public void SetCoverType(string coverType) => Set("CoverType", coverType);

        public void SetFunctionId(string functionId) => Set("FunctionId", functionId);

        /// <summary>
        /// Uses the integer overload, so the parameter must store integer values.
        /// </summary>
        public void SetNumberOfRepresentation(int numberOfRepresentation) => Set("NumberOfRepresentation", numberOfRepresentation);
    }
}
