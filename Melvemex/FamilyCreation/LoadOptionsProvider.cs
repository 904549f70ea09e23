using Autodesk.Revit.DB;

namespace FamilyCreation
{
    /// <summary>
    /// The family load policy of the family creation, the one of FamilyLoading.LoadOptionsFactory.
    /// </summary>
    public static class LoadOptionsProvider
    {
        public static IFamilyLoadOptions Create()
        {
            return FamilyLoading.LoadOptionsFactory.Create();
        }
    }
}
