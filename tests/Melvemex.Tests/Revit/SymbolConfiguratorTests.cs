/*
 * Checks that the frame and cover symbol configurators write each model property into the matching
 * parameter of a family type. The parameter names are taken from the setters of the element proxy
 * types. The frame tests also cover the three angles derived from the hosted flag and the
 * orientation, and what is left behind when one parameter is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using SymbolConfigurators;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models;
using Melvemex.SwitchRangeConfigurator.Shared.Enums;
using Xunit;
using Cover = Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.ElementProxies.CoverSymbolProxy;
using Frame = Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.ElementProxies.FrameSymbolProxy;
using Settings = Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services.CreationSettings;

namespace Melvemex.Tests.Revit
{
    public class SymbolConfiguratorTests
    {
        /// <summary>
        /// Ninety degrees in radians, the only nonzero angle the frame cases expect.
        /// </summary>
        private const double QuarterTurn = Math.PI / 2;

        /// <summary>
        /// Every property gets a distinct value, so a value written to the wrong parameter fails
        /// the comparison.
        /// </summary>
        private static FrameProperties FrameData(ElementOrientations orientation) => new FrameProperties
        {
            FamilySymbolName = "Frame 2", Manufacturer = "M", Series = "S", FrameType = "FT", ArticleType = "AT", ArticleDescription = "AD",
            GTIN = "4001", GLN = "4002", ETIM = "EC1", ManufacturerArticleNumber = "MAN", ManufacturerType = "MT", Material = "PC",
            ManufacturerURL = "http://m", NumberOfGangs = 2, Width = 1.5, Height = 2.5, Depth = 3.5, RoundingRadius = 4.5,
            GangWidth = 5.5, GangHeight = 6.5, RoundingGang = 7.5, Thickness = 8.5, Orientation = orientation
        };

        /// <summary>
        /// Rows: unhosted gives a quarter turn as the first angle, vertical gives it as the third,
        /// and the second stays 0. Unhosted and vertical gives (π/2, 0, π/2).
        /// </summary>
        [Theory]
        [InlineData(true, ElementOrientations.Vertical, 0.0, 0.0, QuarterTurn)]
        [InlineData(true, ElementOrientations.Horizontal, 0.0, 0.0, 0.0)]
        [InlineData(false, ElementOrientations.Vertical, QuarterTurn, 0.0, QuarterTurn)]
        [InlineData(false, ElementOrientations.Horizontal, QuarterTurn, 0.0, 0.0)]
        public void FrameSymbolGetsItsValuesAndAngles(bool hosted, ElementOrientations orientation, double first, double second, double third)
        {
            // The loaded type is named "Frame 1", while the result must carry FamilySymbolName
            // "Frame 2".
            Family family = RevitModel.LoadFamily("Frame 1", RevitModel.ParameterNames(typeof(Frame)));

            FamilySymbol symbol = new FrameSymbolConfigurator(family, FrameData(orientation), hosted, new Settings()).Configure();

            Assert.Equal("Frame 2", symbol.Name);
            // The Copy parameters repeat ArticleType and ArticleDescription. Parameter names such
            // as Gtin and ManufacturerUrl differ in case from the model properties.
            var expected = new Dictionary<string, object>
            {
                ["Manufacturer"] = "M", ["Series"] = "S",
                ["FrameType"] = "FT", ["ArticleType"] = "AT",
                ["ArticleTypeCopy"] = "AT", ["ArticleDescription"] = "AD",
                ["ArticleDescriptionCopy"] = "AD", ["Gtin"] = "4001",
                ["Gln"] = "4002", ["Etim"] = "EC1",
                ["ManufacturerArticleNumber"] = "MAN", ["ManufacturerType"] = "MT",
                ["ManufacturerUrl"] = "http://m", ["NumberOfGangs"] = 2,
                ["Width"] = 1.5, ["Height"] = 2.5,
                ["Depth"] = 3.5, ["RoundingRadius"] = 4.5,
                ["GangWidth"] = 5.5, ["GangHeight"] = 6.5,
                ["RoundingGang"] = 7.5, ["Thickness"] = 8.5,
                ["FirstAngle"] = first, ["SecondAngle"] = second,
                ["ThirdAngle"] = third
            };
            // RevitModel.Value reads by the expected value's type: 2 through AsInteger, 1.5
            // through AsDouble, strings through AsString.
            Assert.All(expected, pair => Assert.Equal(pair.Value, RevitModel.Value(symbol, pair.Key, pair.Value)));
            // Material is an element-id parameter whose target element must be named "PC".
            Assert.Equal("PC", symbol.Document.GetElement(symbol.LookupParameter("Material").AsElementId()).Name);
        }

        [Fact]
        public void FrameSymbolKeepsItsValuesWhenOneParameterCannotBeWritten()
        {
            // Here the type is already named "Frame 2", and the family has no Thickness parameter.
            Family family = RevitModel.LoadFamily("Frame 2", RevitModel.ParameterNames(typeof(Frame)).Where(name => name != "Thickness").ToArray());

            // The missing parameter makes Configure throw NullReferenceException.
            Assert.Throws<NullReferenceException>(() => new FrameSymbolConfigurator(family, FrameData(ElementOrientations.Vertical), false, new Settings()).Configure());

            FamilySymbol symbol = RevitModel.Symbol(family, "Frame 2");
            // After the throw, Manufacturer is still unset and the family document holds no
            // Material element, so nothing from the run remains.
            Assert.Null(symbol.LookupParameter("Manufacturer").AsString());
            Assert.Empty(new FilteredElementCollector(family.Document).OfClass(typeof(Material)));
        }

        [Fact]
        public void CoverSymbolGetsItsValues()
        {
            Family family = RevitModel.LoadFamily("Cover 1", RevitModel.ParameterNames(typeof(Cover)));
            CoverProperties cover = new CoverProperties
            {
                FamilySymbolName = "Cover 1", Manufacturer = "M", Series = "S", CoverType = "CT", ArticleType = "AT", ArticleDescription = "AD",
                GTIN = "4001", GLN = "4002", ManufacturerArticleNumber = "MAN", ETIM = "EC1", Material = "PA", ManufacturerURL = "http://m",
                ManufacturerType = "MT", FunctionId = "F1", Width = 1.5, Height = 2.5, Depth = 3.5, RoundingRadius = 4.5, NumberOfRepresentation = 3
            };

            FamilySymbol symbol = new CoverSymbolConfigurator(family, cover, new Settings()).Configure();

            // Configuring the cover leaves the family with one type, the loaded "Cover 1".
            Assert.Single(family.GetFamilySymbolIds());
            var expected = new Dictionary<string, object>
            {
                ["Manufacturer"] = "M", ["Series"] = "S",
                ["CoverType"] = "CT", ["ArticleType"] = "AT",
                ["ArticleTypeCopy"] = "AT", ["ArticleDescription"] = "AD",
                ["ArticleDescriptionCopy"] = "AD", ["Gtin"] = "4001",
                ["Gln"] = "4002", ["ManufacturerArticleNumber"] = "MAN",
                ["Etim"] = "EC1", ["ManufacturerUrl"] = "http://m",
                ["ManufacturerType"] = "MT", ["FunctionId"] = "F1",
                ["Width"] = 1.5, ["Height"] = 2.5,
                ["Depth"] = 3.5, ["RoundingRadius"] = 4.5,
                ["NumberOfRepresentation"] = 3
            };
            // NumberOfRepresentation is read as an integer, and the sizes are read as doubles.
            Assert.All(expected, pair => Assert.Equal(pair.Value, RevitModel.Value(symbol, pair.Key, pair.Value)));
            // Material is checked by the name "PA" of the element it refers to.
            Assert.Equal("PA", symbol.Document.GetElement(symbol.LookupParameter("Material").AsElementId()).Name);
        }
    }
}
