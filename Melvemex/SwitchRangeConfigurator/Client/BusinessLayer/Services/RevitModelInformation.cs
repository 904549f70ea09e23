using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.DataAccess;

namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services
{
    /// <summary>
    /// Revit model information on top of the web data accessor, for one add-in and Revit version.
    /// </summary>
    public class RevitModelInformation : IRevitModelInformation
    {
        private readonly IApplicationDataAccessor dataAccessor;
        private readonly string appGenericName;
        private readonly string revitVersion;

        public RevitModelInformation(IApplicationDataAccessor dataAccessor, string appGenericName, string revitVersion)
        {
            this.dataAccessor = dataAccessor;
            this.appGenericName = appGenericName;
            this.revitVersion = revitVersion;
        }
    }
}
