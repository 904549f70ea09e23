/*
 * Writes a cover's catalogue, material and dimension values from CoverProperties onto a Revit
 * family symbol. The constructor rejects null properties. ConfigureSymbol wraps the symbol in a
 * CoverSymbolProxy and runs every setter inside a single TransactionWrapper.Wrap call on the
 * symbol's document, since Revit only allows model changes within an open transaction.
 */
using System;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Library;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.ElementProxies;
using Melvemex.Revit.Utils;

namespace SymbolConfigurators
{
    public class CoverSymbolConfigurator : SymbolConfiguratorBase
    {
        private readonly CoverProperties coverProperties;

        public CoverSymbolConfigurator (Autodesk.Revit.DB.Family family, CoverProperties properties, CreationSettings settings) : base(family, settings)
        {
            Melvemex.RuntimeInitializer.EnsureInitialized();
            coverProperties = properties ?? throw new ArgumentNullException (Melvemex.StringTable.Get (248134));
        }

        /// <summary>
        /// Gives derived classes read-only access; every use in ConfigureSymbol goes through this
        /// property rather than the field.
        /// </summary>
        protected CoverProperties CoverProperties => coverProperties;

        protected override string FamilySymbolName => CoverProperties.FamilySymbolName;

        public override void ConfigureSymbol (Autodesk.Revit.DB.FamilySymbol familySymbol)
        {
            var elementProxy = new CoverSymbolProxy (familySymbol);
            string transactionName = Melvemex.StringTable.Get (247746);

            // This overload passes TransactionOptions.None and two null arguments after the
            // delegate, unlike the shorter overload used for frames.
            TransactionWrapper.Wrap (
                familySymbol.Document,
                transactionName,
                TransactionOptions.None,
                delegate
                {
                    elementProxy.SetManufacturer (CoverProperties.Manufacturer);
                    elementProxy.SetSeries (CoverProperties.Series);
                    elementProxy.SetCoverType (CoverProperties.CoverType);
                    elementProxy.SetArticleType (CoverProperties.ArticleType);
                    // Article type and article description are each written twice, once to the
                    // main parameter and once to its copy, so both carry the same value.
                    elementProxy.SetArticleTypeCopy (CoverProperties.ArticleType);
                    elementProxy.SetArticleDescription (CoverProperties.ArticleDescription);
                    elementProxy.SetArticleDescriptionCopy (CoverProperties.ArticleDescription);
                    elementProxy.SetGtin (CoverProperties.GTIN);
                    elementProxy.SetGln (CoverProperties.GLN);
                    elementProxy.SetManufacturerArticleNumber (CoverProperties.ManufacturerArticleNumber);
                    elementProxy.SetEtim (CoverProperties.ETIM);
                    // The properties hold the material as a value, not a Material element; it is
                    // resolved through a MaterialLibrary over Family.Document within the open
                    // transaction and only then set on the symbol.
                    Autodesk.Revit.DB.Material material = new MaterialLibrary (Family.Document).GetOrCreate (CoverProperties.Material);
                    elementProxy.SetMaterial (material);
                    elementProxy.SetManufacturerUrl (CoverProperties.ManufacturerURL);
                    elementProxy.SetManufacturerType (CoverProperties.ManufacturerType);
                    elementProxy.SetFunctionId (CoverProperties.FunctionId);
                    elementProxy.SetWidth (CoverProperties.Width);
                    elementProxy.SetHeight (CoverProperties.Height);
                    elementProxy.SetDepth (CoverProperties.Depth);
                    elementProxy.SetRoundingRadius (CoverProperties.RoundingRadius);
                    elementProxy.SetNumberOfRepresentation (CoverProperties.NumberOfRepresentation);
                },
                null,
                null);
        }
    }
}
