/*
 * Loads a mounting plate family into a Revit document. The constructor keeps the properties and
 * copies their base family version. LoadFamily downloads the family file by MountingPlateId and
 * FamilyName, opens it, and loads it into the target document.
 */
namespace FamilyLoading {
    public class MountingPlateFamilyLoader : FamilyLoaderBase {
        private readonly Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models.MountingPlateProperties mountingPlateProperties;
        public MountingPlateFamilyLoader(Autodesk.Revit.DB.Document document, Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models.MountingPlateProperties properties, Configuration.LoaderConfiguration configuration, Symbols.SymbolContext symbolContext, bool hosted, Logging.ProgressReporter progressReporter) : base(document, configuration, symbolContext, hosted, progressReporter) {
            RuntimeInitializer.EnsureInitialized();
            mountingPlateProperties = properties;
            BaseFamilyVersion = properties.BaseFamilyVersion;
        }
        protected override string FamilyName {
            get {
                return mountingPlateProperties.FamilyName;
            }
        }
        protected override Autodesk.Revit.DB.Family LoadFamily() {
            // This download takes no Hosted flag, so the hosted value given to the constructor
            // does not change which file is fetched here.
            string familyPath = DownloadManager.DownloadMountingPlateFamily(mountingPlateProperties.MountingPlateId, FamilyName);
            Autodesk.Revit.DB.Document familyDocument = Document.Application.OpenDocumentFile(familyPath);
            try {
                return familyDocument.LoadFamily(Document, (Autodesk.Revit.DB.IFamilyLoadOptions)LoadOptionsFactory.Create());
            } finally {
                // The family document is closed without saving whether or not the load succeeded.
                familyDocument.Close(false);
            }
        }
    }
}
