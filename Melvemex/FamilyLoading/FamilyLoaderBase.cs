namespace FamilyLoading {
    /// <summary>
    /// Loads one family into Document. The derived loaders fetch the family file and load it; the
    /// family creation classes (FamilyCreation.FamilyCreationBase) take the same role through this base.
    /// </summary>
    public abstract class FamilyLoaderBase {
        protected FamilyLoaderBase(Autodesk.Revit.DB.Document document, Configuration.LoaderConfiguration configuration, Symbols.SymbolContext symbolContext, bool hosted, Logging.ProgressReporter progressReporter) : this(document, hosted) {
        }
        protected FamilyLoaderBase(Autodesk.Revit.DB.Document document, bool hosted) {
            Document = document;
            Hosted = hosted;
        }
        protected Autodesk.Revit.DB.Document Document { get; }
        protected bool Hosted { get; }
        public string BaseFamilyVersion { get; protected set; }
        protected abstract string FamilyName { get; }
        protected abstract Autodesk.Revit.DB.Family LoadFamily();
        /// <summary>
        /// Loads the family and returns it as it is in Document.
        /// </summary>
        public Autodesk.Revit.DB.Family Load() {
            return LoadFamily();
        }
    }
}
