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
        private const double QuarterTurn = Math.PI / 2;

        private static FrameProperties FrameData(ElementOrientations orientation) => new FrameProperties
        {
            FamilySymbolName = "Frame 2", Manufacturer = "M", Series = "S", FrameType = "FT", ArticleType = "AT", ArticleDescription = "AD",
            GTIN = "4001", GLN = "4002", ETIM = "EC1", ManufacturerArticleNumber = "MAN", ManufacturerType = "MT", Material = "PC",
            ManufacturerURL = "http://m", NumberOfGangs = 2, Width = 1.5, Height = 2.5, Depth = 3.5, RoundingRadius = 4.5,
            GangWidth = 5.5, GangHeight = 6.5, RoundingGang = 7.5, Thickness = 8.5, Orientation = orientation
        };

        [Theory]
        [InlineData(true, ElementOrientations.Vertical, 0.0, 0.0, QuarterTurn)]
        [InlineData(true, ElementOrientations.Horizontal, 0.0, 0.0, 0.0)]
        [InlineData(false, ElementOrientations.Vertical, QuarterTurn, 0.0, QuarterTurn)]
        [InlineData(false, ElementOrientations.Horizontal, QuarterTurn, 0.0, 0.0)]
        public void FrameSymbolGetsItsValuesAndAngles(bool hosted, ElementOrientations orientation, double first, double second, double third)
        {
            Family family = RevitModel.LoadFamily("Frame 1", RevitModel.SetterNames(typeof(Frame)));

            FamilySymbol symbol = new FrameSymbolConfigurator(family, FrameData(orientation), hosted, new Settings()).Configure();

            Assert.Equal("Frame 2", symbol.Name);
            var expected = new Dictionary<string, object>
            {
                [nameof(Frame.DCAMLGPNEIEMCODAILEHKLBKOMMFCNFOIEAL)] = "M", [nameof(Frame.NALFFKEAIMPNBLBLHIPKKPBBEOKJNODDHENF)] = "S",
                [nameof(Frame.OMHIGBBCGKOJOKMOPEBOKHOJGHAIPALCONIL)] = "FT", [nameof(Frame.OMEPLCJLOBBKIMOHFHMGPFJNAHJBCJFHMKKL)] = "AT",
                [nameof(Frame.IIODGPCDDKAKAPGJOKHFFGEAMBMKHPPAIHMI)] = "AT", [nameof(Frame.BEIKNFPHHEADEJCLFKBFIPEJCBOBBKGGKOLE)] = "AD",
                [nameof(Frame.BOPIDMIBDNIFHAAAPKKNHHFKICNDOLPLEHEA)] = "AD", [nameof(Frame.IEAKLLBEFOCDBDDLMHOFNPEIEEHGGAGHGNIH)] = "4001",
                [nameof(Frame.EENJNFDBEPPFPMAIJDCDHFFCINJANGFDACMN)] = "4002", [nameof(Frame.MHHIENHCFBMEJMOIHIGAOADKAALKMPJDFGIF)] = "EC1",
                [nameof(Frame.LPEBOCPLNENMPPAHBNGDIOOJJENBNMGNJLOG)] = "MAN", [nameof(Frame.PEJHPIKMHJOILCBJJFIPIACDGDOOLJBIENMD)] = "MT",
                [nameof(Frame.EEAPFBGIBHKNJCLOPAMMDODKKAGLPBBPBDIL)] = "http://m", [nameof(Frame.APKBAKEGBIEPIDNGHBINPFDGMPEKKHFOBNOO)] = 2,
                [nameof(Frame.KGOMBMMACFIIKMHKFCDCLOAOPPMLGICJMMOJ)] = 1.5, [nameof(Frame.OEOJNKKHKFGDLECDGPFOBNODIPDMIOAGLKDH)] = 2.5,
                [nameof(Frame.BOIEKKJNHPLELPIILHJFFENECDHBGEGCAHMB)] = 3.5, [nameof(Frame.IPBJHJFKMEAMOEKLKINHIDNPNIFCENKINDMD)] = 4.5,
                [nameof(Frame.KNBCALKMNEOHLIILOJCLHKCEHDCELJFIHHLN)] = 5.5, [nameof(Frame.OAOEIMAIIJCGEMBANMJMOCLLNBLILHGAHBOD)] = 6.5,
                [nameof(Frame.MKBNCGDBEPILJLBEHILENKKABDGMIMBCLNKL)] = 7.5, [nameof(Frame.FPLKEDIAIILNMHGOAKDNEEMKKJPHBOBBHAMN)] = 8.5,
                [nameof(Frame.GMLIBPHAHJOKNLFEPFMFFOPCIIDKCKHLONLN)] = first, [nameof(Frame.LOHJFHLADANNKMCJCDJJNAADCDFFKKIGJPLN)] = second,
                [nameof(Frame.JILJPNFAIEJJKGMPHPBKKHFEOBGFMOGFKOEN)] = third
            };
            Assert.All(expected, pair => Assert.Equal(pair.Value, RevitModel.Value(symbol, pair.Key, pair.Value)));
            Assert.Equal("PC", symbol.Document.GetElement(symbol.LookupParameter(nameof(Frame.KECEHKFLHNBHCDDHJOCPMGNJMCKDPGIMFEPE)).AsElementId()).Name);
        }

        [Fact]
        public void FrameSymbolKeepsItsValuesWhenOneParameterCannotBeWritten()
        {
            Family family = RevitModel.LoadFamily("Frame 2", RevitModel.SetterNames(typeof(Frame)).Where(name => name != nameof(Frame.FPLKEDIAIILNMHGOAKDNEEMKKJPHBOBBHAMN)).ToArray());

            Assert.Throws<NullReferenceException>(() => new FrameSymbolConfigurator(family, FrameData(ElementOrientations.Vertical), false, new Settings()).Configure());

            FamilySymbol symbol = RevitModel.Symbol(family, "Frame 2");
            Assert.Null(symbol.LookupParameter(nameof(Frame.DCAMLGPNEIEMCODAILEHKLBKOMMFCNFOIEAL)).AsString());
            Assert.Empty(new FilteredElementCollector(family.Document).OfClass(typeof(Material)));
        }

        [Fact]
        public void CoverSymbolGetsItsValues()
        {
            Family family = RevitModel.LoadFamily("Cover 1", RevitModel.SetterNames(typeof(Cover)));
            CoverProperties cover = new CoverProperties
            {
                FamilySymbolName = "Cover 1", Manufacturer = "M", Series = "S", CoverType = "CT", ArticleType = "AT", ArticleDescription = "AD",
                GTIN = "4001", GLN = "4002", ManufacturerArticleNumber = "MAN", ETIM = "EC1", Material = "PA", ManufacturerURL = "http://m",
                ManufacturerType = "MT", FunctionId = "F1", Width = 1.5, Height = 2.5, Depth = 3.5, RoundingRadius = 4.5, NumberOfRepresentation = 3
            };

            FamilySymbol symbol = new CoverSymbolConfigurator(family, cover, new Settings()).Configure();

            Assert.Single(family.GetFamilySymbolIds());
            var expected = new Dictionary<string, object>
            {
                [nameof(Cover.DCAMLGPNEIEMCODAILEHKLBKOMMFCNFOIEAL)] = "M", [nameof(Cover.NALFFKEAIMPNBLBLHIPKKPBBEOKJNODDHENF)] = "S",
                [nameof(Cover.FFICLDJDCKFJKOFKMAJPCBADBBALEGAIDHLE)] = "CT", [nameof(Cover.OMEPLCJLOBBKIMOHFHMGPFJNAHJBCJFHMKKL)] = "AT",
                [nameof(Cover.IIODGPCDDKAKAPGJOKHFFGEAMBMKHPPAIHMI)] = "AT", [nameof(Cover.BEIKNFPHHEADEJCLFKBFIPEJCBOBBKGGKOLE)] = "AD",
                [nameof(Cover.BOPIDMIBDNIFHAAAPKKNHHFKICNDOLPLEHEA)] = "AD", [nameof(Cover.IEAKLLBEFOCDBDDLMHOFNPEIEEHGGAGHGNIH)] = "4001",
                [nameof(Cover.EENJNFDBEPPFPMAIJDCDHFFCINJANGFDACMN)] = "4002", [nameof(Cover.LPEBOCPLNENMPPAHBNGDIOOJJENBNMGNJLOG)] = "MAN",
                [nameof(Cover.MHHIENHCFBMEJMOIHIGAOADKAALKMPJDFGIF)] = "EC1", [nameof(Cover.EEAPFBGIBHKNJCLOPAMMDODKKAGLPBBPBDIL)] = "http://m",
                [nameof(Cover.PEJHPIKMHJOILCBJJFIPIACDGDOOLJBIENMD)] = "MT", [nameof(Cover.EEJOFAILJACKBPJGDMHLJDHPGCEJEGHBJACL)] = "F1",
                [nameof(Cover.KGOMBMMACFIIKMHKFCDCLOAOPPMLGICJMMOJ)] = 1.5, [nameof(Cover.OEOJNKKHKFGDLECDGPFOBNODIPDMIOAGLKDH)] = 2.5,
                [nameof(Cover.BOIEKKJNHPLELPIILHJFFENECDHBGEGCAHMB)] = 3.5, [nameof(Cover.IPBJHJFKMEAMOEKLKINHIDNPNIFCENKINDMD)] = 4.5,
                [nameof(Cover.EEPGJLBKDIELAPBPDJBPHOAFDMFOPEDDCGIP)] = 3
            };
            Assert.All(expected, pair => Assert.Equal(pair.Value, RevitModel.Value(symbol, pair.Key, pair.Value)));
            Assert.Equal("PA", symbol.Document.GetElement(symbol.LookupParameter(nameof(Cover.KECEHKFLHNBHCDDHJOCPMGNJMCKDPGIMFEPE)).AsElementId()).Name);
        }
    }
}
