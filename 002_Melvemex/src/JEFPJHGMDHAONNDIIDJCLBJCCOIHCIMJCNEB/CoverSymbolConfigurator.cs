using System;
using Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models;

namespace JEFPJHGMDHAONNDIIDJCLBJCCOIHCIMJCNEB
{
    /// <summary>
    /// Fills a cover family symbol with manufacturer product data. Unlike the frame configurator,
    /// it writes no orientation or gang dimensions.
    /// </summary>
    public class CoverSymbolConfigurator : EHHLCEEFPBIGFFCIENJBLLGLKFGNIHCMLIOH
    {
        private readonly CoverProperties coverProperties;

        public CoverSymbolConfigurator (Autodesk.Revit.DB.Family family, CoverProperties properties, HJOIGFKKIEOJBGAJPNEKHOKKAILDFNMCNFGE.APLABDKMHFPAAKNMMLPEABKDALOFGNPHENJK settings) : base(family, settings)
        {
            PIMIKFBEJHBHCHOJNBEGFFAANKBKAJOFNIHA.CHEEFPNGJOAELDPJAOFCKPKMMOIOCCGIAGJK.ILIBGCDCJGAFCPFEKJDDEDHCOGGGPMGDKPKC();
            // A null properties argument is rejected at construction time.
            coverProperties = properties ?? throw new ArgumentNullException (GFJCEBPDODOEGMAMADBHFPKAONKAAJDPIIJO.IINOELJGMKNPEJLHLPENHEGKMDOIAODCCMMP.IJNPANGFJAOJIECLPMEAGPENGNDJLOINLIDE (248134));
        }

        /// <summary>
        /// Exposes the cover data to derived configurators so they can reuse it.
        /// </summary>
        protected CoverProperties CoverProperties => coverProperties;

        protected override string FamilySymbolName => CoverProperties.FamilySymbolName;

        public override void DOHIDLIPBHFAMACKPJPIBCBDHLNMEPKOJANB (Autodesk.Revit.DB.FamilySymbol familySymbol)
        {
            var elementProxy = new EHHMAKBFAKIBOHACJEKNIMLPDMKAOGJPJHJF.BEBDFGFMHFEGJOEGEAOJMHEMMBDHPMPMHAOI (familySymbol);
            string transactionName = GFJCEBPDODOEGMAMADBHFPKAONKAAJDPIIJO.IINOELJGMKNPEJLHLPENHEGKMDOIAODCCMMP.IJNPANGFJAOJIECLPMEAGPENGNDJLOINLIDE (247746);

            // This overload takes an extra option value (None here) and two trailing nulls. All
            // parameter writes still share one transaction on the symbol's document.
            MAJPCNDDPHHJDIFHCHFBGOEJKPEBEMKEDJGL.ENNBBDIFLEPAKMKJOADBEPANGDHJJDEMLEKD.Wrap (
                familySymbol.Document,
                transactionName,
                BBLAPMMMEGPIGKCGIAEJOPKFDNGLDKENDJIE.PCIJJEOKKMLAHLBHFBNNELJPFCLNKBKKNLGC.None,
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
                    Autodesk.Revit.DB.Material material = new KBNAEJCFKOGNGOHIHKEODBBBLBAGGDPBIILK.ECCEOMEGGBIMBDIIHIDBFNONCNOPCMLBGCGI (Family.Document).GBHOKONJLIFEICGDPEFGLDONACNEECDEOFCO (CoverProperties.Material);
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
