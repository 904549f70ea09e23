/*
 * Loads a junction box family into a Revit document. The constructor rejects null properties,
 * keeps them, and copies their base family version. LoadFamily downloads the family file using the
 * properties' Id, the Hosted flag and FamilyName, opens that file, and loads it into the target
 * document.
 */
namespace FamilyLoading {
    public class JunctionBoxFamilyLoader : FamilyLoaderBase {
        private readonly Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models.JunctionBoxProperties junctionBoxProperties;
        public JunctionBoxFamilyLoader(Autodesk.Revit.DB.Document document, Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models.JunctionBoxProperties properties, Configuration.LoaderConfiguration configuration, Symbols.SymbolContext symbolContext, bool hosted, Logging.ProgressReporter progressReporter) : base(document, configuration, symbolContext, hosted, progressReporter) {
            RuntimeInitializer.EnsureInitialized();
            // The null check must come before the next line, which reads BaseFamilyVersion from
            // the properties.
            junctionBoxProperties = properties ?? throw new System.ArgumentNullException(StringTable.Get(247926));
            BaseFamilyVersion = properties.BaseFamilyVersion;
        }
        protected override string FamilyName {
            get {
                return junctionBoxProperties.FamilyName;
            }
        }
        protected override Autodesk.Revit.DB.Family LoadFamily() {
            // Of the three loaders shown, only this download passes the Hosted flag.
            string familyPath = DownloadManager.DownloadJunctionBoxFamily(junctionBoxProperties.Id, Hosted, FamilyName);
            Autodesk.Revit.DB.Document familyDocument = Document.Application.OpenDocumentFile(familyPath);
            try {
                return familyDocument.LoadFamily(Document, (Autodesk.Revit.DB.IFamilyLoadOptions)LoadOptionsFactory.Create());
            } finally {
                // The opened family file is closed without saving, even when loading throws.
                familyDocument.Close(false);
            }
        }
    }
}
