/*
 * Loads a spout family into a Revit document. The constructor checks the properties for null,
 * keeps them, and copies their base family version. LoadFamily downloads the family by Id and
 * FamilyName, opens the file, loads it into the target document, and then closes it.
 */
namespace FamilyLoading {
    public class SpoutFamilyLoader : FamilyLoaderBase {
        private readonly Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models.SpoutProperties spoutProperties;
        public SpoutFamilyLoader(Autodesk.Revit.DB.Document document, Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models.SpoutProperties properties, Configuration.LoaderConfiguration configuration, Symbols.SymbolContext symbolContext, bool hosted, Logging.ProgressReporter progressReporter) : base(document, configuration, symbolContext, hosted, progressReporter) {
            RuntimeInitializer.EnsureInitialized();
            spoutProperties = properties ?? throw new System.ArgumentNullException(StringTable.Get(247972));
            BaseFamilyVersion = properties.BaseFamilyVersion;
        }
        protected override string FamilyName {
            get {
                return spoutProperties.FamilyName;
            }
        }
        protected override Autodesk.Revit.DB.Family LoadFamily() {
            string familyPath = DownloadManager.DownloadSpoutFamily(spoutProperties.Id, FamilyName);
            Autodesk.Revit.DB.Document familyDocument = Document.Application.OpenDocumentFile(familyPath);
            // The returned Family belongs to Document, not to the opened family document, which
            // the finally block closes without saving.
            try {
                return familyDocument.LoadFamily(Document, (Autodesk.Revit.DB.IFamilyLoadOptions)LoadOptionsFactory.Create());
            } finally {
                familyDocument.Close(false);
            }
        }
    }
}
