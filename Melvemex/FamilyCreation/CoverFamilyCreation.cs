/*
 * Builds a cover family for the open Revit project from a downloaded family file.
 * LoadDownloadedFamily downloads the file by cover class and family name, then opens it as a
 * separate document. It deletes the nested families that belong to other localizations and writes
 * the category formula. It then loads the result into the project document and finally closes the
 * downloaded file without saving.
 */
using Autodesk.Revit.DB;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Library;
using Melvemex.Revit.Utils;

namespace FamilyCreation
{
    public class CoverFamilyCreation : FamilyCreationBase
    {
        private readonly CoverProperties _coverProperties;
        private readonly string _abrhLocalization;

        public CoverFamilyCreation(Document document, CoverProperties coverProperties, ProductLibrary model, bool isMaerklein, IRevitModelInformation revitModelInformation, string abrhLocalization, CreationSettings progressStep) : base(document, model, revitModelInformation, isMaerklein, progressStep)
        {
            // Only the cover properties are checked for null; a null localization is accepted.
            _coverProperties = coverProperties ?? throw new ArgumentNullException(nameof(coverProperties));
            _abrhLocalization = abrhLocalization;
            BaseFamilyVersion = _coverProperties.BaseFamilyVersion;
        }
        protected override string FamilyName => _coverProperties.FamilyName;
        protected override Family LoadDownloadedFamily()
        {
            string filePath = DownloadManager.Download((int)_coverProperties.CoverClass, FamilyName);
            var document = Document.Application.OpenDocumentFile(filePath);
            try
            {
                DeleteOtherLocalizationTypes(document);
                SetCategoryFormula(document);
                // Edits made to the downloaded document are carried into the project by this load,
                // so both edit steps must run before it.
                return document.LoadFamily(Document, LoadOptionsProvider.Create());
            }
            finally
            {
                // Runs even when a step throws, so the opened file is always closed and its edits
                // are never written back to disk.
                document.Close(false);
            }
        }
        private void DeleteOtherLocalizationTypes(Document document)
        {
            ICollection<Element> elements = new FilteredElementCollector(document).OfClass(typeof(Family)).OfClass(typeof(Family)).ToElements();
            List<string> localizations = new List<string>(SwiRaC.Localization.LocalizationKeys.All.Count);
            // Each other localization becomes an upper-case suffix, so a two-letter key such as
            // "de" gives "_DE_DE". That suffix is six characters and can match the six-character
            // tail taken below. If the localization passed in is null, no key is excluded, and
            // every localized family is removed.
            localizations.AddRange(SwiRaC.Localization.LocalizationKeys.All.Where(localization => !string.Equals(localization, _abrhLocalization, StringComparison.OrdinalIgnoreCase)).Select(localization => $"_{localization}_{localization}".ToUpper()));
            ICollection<ElementId> elementIds = new List<ElementId>(elements.Count);
            foreach (Element elem in elements)
            {
                // Names of six or fewer characters yield an empty suffix, so those families are
                // never deleted.
                var typeSuffix = elem.Name.Length > 6 ? elem.Name.Substring(elem.Name.Length - 6, 6) : string.Empty;
                if (localizations.Contains(typeSuffix.ToUpper()))
                {
                    elementIds.Add(elem.Id);
                }
            }
            const string transactionName = "KJEDDJOIN";
            TransactionWrapper.Wrap(document, transactionName, () =>
            {
                document.Delete(elementIds);
            });
        }
        private void SetCategoryFormula(Document document)
        {
            const string transactionName = "KJEDDJOIN";
            // The family parameter is found by its shared-parameter GUID rather than by its name.
            var parameter = document.FamilyManager.get_Parameter(RalroRen.ParameterDefinitions.CoverParameter.CategoryFormula.Guid);
            TransactionWrapper.Wrap(document, transactionName, TransactionOptions.None, () =>
            {
                // The cover's category value is placed between two fixed text markers to build the
                // formula.
                document.FamilyManager.SetFormula(parameter, "BLOKCADRAHMEN" + _coverProperties.StabiCADCategory + "BLOKCADRAHMEN");
            }, null, null);
        }
    }
}
