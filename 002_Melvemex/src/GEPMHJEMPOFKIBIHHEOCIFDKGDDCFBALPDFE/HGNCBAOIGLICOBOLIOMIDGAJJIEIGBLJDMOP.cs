using Autodesk.Revit.DB;

namespace GEPMHJEMPOFKIBIHHEOCIFDKGDDCFBALPDFE
{
    /// <summary>
    /// The family load policy of the family creation, the one of FamilyLoading.LoadOptionsFactory.
    /// </summary>
    public static class HGNCBAOIGLICOBOLIOMIDGAJJIEIGBLJDMOP
    {
        public static IFamilyLoadOptions DKHGOLGEJKLOFKEOJCIHKPAGKOJLDBPGOBAB()
        {
            return FamilyLoading.LoadOptionsFactory.Create();
        }
    }
}
