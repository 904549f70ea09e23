/*
 * Writes a frame's orientation angles and its catalogue, material and dimension values onto a
 * Revit family symbol. ConfigureSymbol wraps the symbol in a FrameSymbolProxy and opens one
 * transaction on the symbol's document. Inside it, ApplyOrientation first sets the three angles,
 * and the remaining properties follow. The hosted flag stored by the constructor chooses which set
 * of angles is used.
 */
using System;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models;
using Melvemex.SwitchRangeConfigurator.Shared.Enums;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Library;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.ElementProxies;
using Melvemex.Revit.Utils;

namespace SymbolConfigurators
{
    public class FrameSymbolConfigurator : SymbolConfiguratorBase
    {
        protected readonly FrameProperties frameProperties;
        /// <summary>
        /// Set once in the constructor and read only by ConfigureSymbol, which hands it to
        /// ApplyOrientation.
        /// </summary>
        protected readonly bool isHosted;

        public FrameSymbolConfigurator (Autodesk.Revit.DB.Family family, FrameProperties properties, bool hosted, CreationSettings settings) : base(family, settings)
        {
            Melvemex.RuntimeInitializer.EnsureInitialized();
            // Null properties throw here; nothing else in this class checks frameProperties before
            // dereferencing it.
            if (properties == null)
            {
                throw new ArgumentNullException (Melvemex.StringTable.Get (244796));
            }

            frameProperties = properties;
            isHosted = hosted;
        }

        protected override string FamilySymbolName => frameProperties.FamilySymbolName;

        public override void ConfigureSymbol (Autodesk.Revit.DB.FamilySymbol familySymbol)
        {
            var elementProxy = new FrameSymbolProxy (familySymbol);
            string transactionName = Melvemex.StringTable.Get (247746);

            TransactionWrapper.Wrap (familySymbol.Document, transactionName, delegate
            {
                // Rotation is fixed at 0.0 here, so for a hosted, non-vertical frame the third
                // angle ends up 0.
                ApplyOrientation(elementProxy, isHosted, frameProperties, 0.0);
                elementProxy.SetManufacturer (frameProperties.Manufacturer);
                elementProxy.SetSeries (frameProperties.Series);
                elementProxy.SetFrameType (frameProperties.FrameType);
                elementProxy.SetArticleType (frameProperties.ArticleType);
                elementProxy.SetArticleTypeCopy (frameProperties.ArticleType);
                elementProxy.SetArticleDescription (frameProperties.ArticleDescription);
                elementProxy.SetArticleDescriptionCopy (frameProperties.ArticleDescription);
                elementProxy.SetGtin (frameProperties.GTIN);
                elementProxy.SetGln (frameProperties.GLN);
                elementProxy.SetEtim (frameProperties.ETIM);
                elementProxy.SetManufacturerArticleNumber (frameProperties.ManufacturerArticleNumber);
                elementProxy.SetManufacturerType (frameProperties.ManufacturerType);
                Autodesk.Revit.DB.Material material = new MaterialLibrary (Family.Document).GetOrCreate (frameProperties.Material);
                elementProxy.SetMaterial (material);
                elementProxy.SetManufacturerUrl (frameProperties.ManufacturerURL);
                elementProxy.SetNumberOfGangs (frameProperties.NumberOfGangs);
                elementProxy.SetWidth (frameProperties.Width);
                elementProxy.SetHeight (frameProperties.Height);
                elementProxy.SetDepth (frameProperties.Depth);
                elementProxy.SetRoundingRadius (frameProperties.RoundingRadius);
                elementProxy.SetGangWidth (frameProperties.GangWidth);
                elementProxy.SetGangHeight (frameProperties.GangHeight);
                elementProxy.SetRoundingGang (frameProperties.RoundingGang);
                elementProxy.SetThickness (frameProperties.Thickness);
            });
        }

        /// <summary>
        /// Sets the three angles from the hosting flag and the frame's orientation;
        /// 1.5707963267948966 equals π/2. It is protected and takes all inputs as arguments, so
        /// derived classes can call it with their own values.
        /// </summary>
        protected void ApplyOrientation (FrameSymbolProxy elementProxy, bool hosted, FrameProperties properties, double rotation)
        {
            if (hosted)
            {
                elementProxy.SetFirstAngle (0.0);
                elementProxy.SetSecondAngle (0.0);
                // Hosted: Vertical gives (0, 0, π/2) whatever the rotation; any other orientation
                // gives (0, 0, rotation), e.g. (0, 0, 0) from ConfigureSymbol.
                double orientationRotation = (properties.Orientation == ElementOrientations.Vertical) ? 1.5707963267948966 : rotation;
                elementProxy.SetThirdAngle (orientationRotation);
            }
            else
            {
                elementProxy.SetFirstAngle (1.5707963267948966);
                elementProxy.SetSecondAngle (0.0);
                // Not hosted: the first angle is π/2 and the third is π/2 for Vertical, else a
                // fixed 0.0, so the rotation argument has no effect in this branch.
                double orientationRotation = (properties.Orientation == ElementOrientations.Vertical) ? 1.5707963267948966 : 0.0;
                elementProxy.SetThirdAngle (orientationRotation);
            }
        }
    }
}
