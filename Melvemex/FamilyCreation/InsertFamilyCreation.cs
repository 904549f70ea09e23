/*
 * Creates an insert family the same way as the floor probe family, with two differences: the
 * properties are null-checked, and the hosted flag goes with the family name into the download, so
 * the file fetched can depend on it.
 */
using System;
using Autodesk.Revit.DB;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Library;

namespace FamilyCreation
{
    public class InsertFamilyCreation : FamilyCreationBase
    {
        private readonly InsertProperties insertProperties;

        public InsertFamilyCreation(Document document, InsertProperties properties, ProductLibrary library, bool hosted, IRevitModelInformation options, CreationSettings settings)
            : base(document, library, options, hosted, settings)
        {
            Melvemex.RuntimeInitializer.EnsureInitialized();
            // The null check comes before BaseFamilyVersion is read on the next line, so null
            // input yields ArgumentNullException rather than NullReferenceException.
            insertProperties = properties ?? throw new ArgumentNullException (Melvemex.StringTable.Get (247890));
            BaseFamilyVersion = properties.BaseFamilyVersion;
        }

        protected override string FamilyName => insertProperties.FamilyName;

        protected override Family LoadDownloadedFamily ()
        {
            string filePath = DownloadManager.Download (Hosted, FamilyName);
            Document document = Document.Application.OpenDocumentFile(filePath);
            try
            {
                return document.LoadFamily(Document, LoadOptionsProvider.Create());
            }
            finally
            {
                document.Close(false);
            }
        }
    }
}
