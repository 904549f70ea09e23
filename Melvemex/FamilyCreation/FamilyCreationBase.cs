using Autodesk.Revit.DB;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Library;

namespace FamilyCreation
{
    /// <summary>
    /// Base of the family creation classes: the family loader role of FamilyLoading.FamilyLoaderBase,
    /// with the family loaded by LoadDownloadedFamily.
    /// </summary>
    public abstract class FamilyCreationBase : FamilyLoading.FamilyLoaderBase
    {
        protected FamilyCreationBase(Document document, ProductLibrary library, IRevitModelInformation options, bool hosted, CreationSettings settings)
            : base(document, hosted)
        {
        }

        protected abstract Family LoadDownloadedFamily();

        protected sealed override Family LoadFamily()
        {
            return LoadDownloadedFamily();
        }
    }
}
