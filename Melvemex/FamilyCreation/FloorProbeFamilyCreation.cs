/*
 * Creates a floor probe family in the target Revit document. The constructor takes the family
 * version from the given properties. LoadDownloadedFamily downloads the family file by name, opens
 * it as a separate document, loads it into the target document and closes the downloaded copy
 * without saving.
 */
using Autodesk.Revit.DB;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Library;

namespace FamilyCreation
{
    public class FloorProbeFamilyCreation : FamilyCreationBase
    {
        private readonly FloorProbeProperties floorProbeProperties;

        /// <summary>
        /// properties must not be null. It is dereferenced with no check, so null surfaces as
        /// a NullReferenceException.
        /// </summary>
        public FloorProbeFamilyCreation(Document document, FloorProbeProperties properties, ProductLibrary library, IRevitModelInformation options, bool hosted, CreationSettings settings)
            : base(document, library, options, hosted, settings)
        {
            Melvemex.RuntimeInitializer.EnsureInitialized();
            floorProbeProperties = properties;
            BaseFamilyVersion = properties.BaseFamilyVersion;
        }

        protected override string FamilyName => floorProbeProperties.FamilyName;

        protected override Family LoadDownloadedFamily()
        {
            // The download is keyed only by FamilyName; the hosted flag given to the constructor
            // plays no part here.
            string filePath = DownloadManager.Download(FamilyName);
            Document document = Document.Application.OpenDocumentFile(filePath);
            try
            {
                return document.LoadFamily(Document, LoadOptionsProvider.Create());
            }
            finally
            {
                // This sits in finally, so the opened family file is closed unsaved even when
                // LoadFamily throws; the returned Family belongs to the target document.
                document.Close(false);
            }
        }
    }
}
