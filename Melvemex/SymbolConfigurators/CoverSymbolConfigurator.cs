using System;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Services;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Library;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.ElementProxies;
using Melvemex.Revit.Utils;

namespace SymbolConfigurators
{
    /// <summary>
    /// Fills a cover family symbol with manufacturer product data. Unlike the frame configurator,
    /// it writes no orientation or gang dimensions.
    /// </summary>
    public class CoverSymbolConfigurator : SymbolConfiguratorBase
    {
        private readonly CoverProperties coverProperties;

        public CoverSymbolConfigurator (Autodesk.Revit.DB.Family family, CoverProperties properties, CreationSettings settings) : base(family, settings)
        {
            Melvemex.RuntimeInitializer.EnsureInitialized();
            // A null properties argument is rejected at construction time.
            coverProperties = properties ?? throw new ArgumentNullException (Melvemex.StringTable.Get (248134));
        }

        /// <summary>
        /// Exposes the cover data to derived configurators so they can reuse it.
        /// </summary>
        protected CoverProperties CoverProperties => coverProperties;

        protected override string FamilySymbolName => CoverProperties.FamilySymbolName;

        public override void ConfigureSymbol (Autodesk.Revit.DB.FamilySymbol familySymbol)
        {
            var elementProxy = new CoverSymbolProxy (familySymbol);
            string transactionName = Melvemex.StringTable.Get (247746);

            // This overload takes an extra option value (None here) and two trailing nulls. All
            // parameter writes still share one transaction on the symbol's document.
            TransactionWrapper.Wrap (
                familySymbol.Document,
                transactionName,
                TransactionOptions.None,
                delegate
                {
                    elementProxy.DCAMLGPNEIEMCODAILEHKLBKOMMFCNFOIEAL (CoverProperties.Manufacturer);
                    elementProxy.NALFFKEAIMPNBLBLHIPKKPBBEOKJNODDHENF (CoverProperties.Series);
                    elementProxy.FFICLDJDCKFJKOFKMAJPCBADBBALEGAIDHLE (CoverProperties.CoverType);
                    // ArticleType and ArticleDescription are each written to two parameters, the
                    // same way the frame configurator does it.
                    elementProxy.OMEPLCJLOBBKIMOHFHMGPFJNAHJBCJFHMKKL (CoverProperties.ArticleType);
                    elementProxy.IIODGPCDDKAKAPGJOKHFFGEAMBMKHPPAIHMI (CoverProperties.ArticleType);
                    elementProxy.BEIKNFPHHEADEJCLFKBFIPEJCBOBBKGGKOLE (CoverProperties.ArticleDescription);
                    elementProxy.BOPIDMIBDNIFHAAAPKKNHHFKICNDOLPLEHEA (CoverProperties.ArticleDescription);
                    elementProxy.IEAKLLBEFOCDBDDLMHOFNPEIEEHGGAGHGNIH (CoverProperties.GTIN);
                    elementProxy.EENJNFDBEPPFPMAIJDCDHFFCINJANGFDACMN (CoverProperties.GLN);
                    elementProxy.LPEBOCPLNENMPPAHBNGDIOOJJENBNMGNJLOG (CoverProperties.ManufacturerArticleNumber);
                    elementProxy.MHHIENHCFBMEJMOIHIGAOADKAALKMPJDFGIF (CoverProperties.ETIM);
                    // The material is looked up through the family's document before it is
                    // assigned to the symbol.
                    Autodesk.Revit.DB.Material material = new MaterialLibrary (Family.Document).GetOrCreate (CoverProperties.Material);
                    elementProxy.KECEHKFLHNBHCDDHJOCPMGNJMCKDPGIMFEPE (material);
                    elementProxy.EEAPFBGIBHKNJCLOPAMMDODKKAGLPBBPBDIL (CoverProperties.ManufacturerURL);
                    elementProxy.PEJHPIKMHJOILCBJJFIPIACDGDOOLJBIENMD (CoverProperties.ManufacturerType);
                    // FunctionId and NumberOfRepresentation apply only to covers; frames have no
                    // equivalent.
                    elementProxy.EEJOFAILJACKBPJGDMHLJDHPGCEJEGHBJACL (CoverProperties.FunctionId);
                    elementProxy.KGOMBMMACFIIKMHKFCDCLOAOPPMLGICJMMOJ (CoverProperties.Width);
                    elementProxy.OEOJNKKHKFGDLECDGPFOBNODIPDMIOAGLKDH (CoverProperties.Height);
                    elementProxy.BOIEKKJNHPLELPIILHJFFENECDHBGEGCAHMB (CoverProperties.Depth);
                    elementProxy.IPBJHJFKMEAMOEKLKINHIDNPNIFCENKINDMD (CoverProperties.RoundingRadius);
                    elementProxy.EEPGJLBKDIELAPBPDJBPHOAFDMFOPEDDCGIP (CoverProperties.NumberOfRepresentation);
                },
                null,
                null);
        }
    }
}
