using Autodesk.Revit.DB;

namespace Melvemex.MiriNor.Shared.Revit.BL.FamilySystem
{
    public static class FamilySymbolExtensions
    {
        /// <summary>
        /// The id of the application whose family the type belongs to, kept in the type's
        /// parameter named after this method; null when the type has none.
        /// </summary>
        public static string GetAppId(this FamilySymbol familySymbol)
        {
            return familySymbol.LookupParameter(nameof(GetAppId))?.AsString();
        }
    }
}
