using Autodesk.Revit.DB;

namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.ElementProxies
{
    /// <summary>
    /// Writes product values to a family symbol, each setter to one parameter of the symbol: the
    /// one named after the setter (the code holds no other parameter names). Setting needs an
    /// open transaction, and the symbol must have the parameter.
    /// </summary>
    public abstract class FamilySymbolProxy
    {
        private readonly FamilySymbol familySymbol;

        protected FamilySymbolProxy(FamilySymbol familySymbol)
        {
            this.familySymbol = familySymbol;
        }

        public void DCAMLGPNEIEMCODAILEHKLBKOMMFCNFOIEAL(string manufacturer) => Set(nameof(DCAMLGPNEIEMCODAILEHKLBKOMMFCNFOIEAL), manufacturer);

        public void NALFFKEAIMPNBLBLHIPKKPBBEOKJNODDHENF(string series) => Set(nameof(NALFFKEAIMPNBLBLHIPKKPBBEOKJNODDHENF), series);

        public void OMEPLCJLOBBKIMOHFHMGPFJNAHJBCJFHMKKL(string articleType) => Set(nameof(OMEPLCJLOBBKIMOHFHMGPFJNAHJBCJFHMKKL), articleType);

        public void IIODGPCDDKAKAPGJOKHFFGEAMBMKHPPAIHMI(string articleType) => Set(nameof(IIODGPCDDKAKAPGJOKHFFGEAMBMKHPPAIHMI), articleType);

        public void BEIKNFPHHEADEJCLFKBFIPEJCBOBBKGGKOLE(string articleDescription) => Set(nameof(BEIKNFPHHEADEJCLFKBFIPEJCBOBBKGGKOLE), articleDescription);

        public void BOPIDMIBDNIFHAAAPKKNHHFKICNDOLPLEHEA(string articleDescription) => Set(nameof(BOPIDMIBDNIFHAAAPKKNHHFKICNDOLPLEHEA), articleDescription);

        public void IEAKLLBEFOCDBDDLMHOFNPEIEEHGGAGHGNIH(string gtin) => Set(nameof(IEAKLLBEFOCDBDDLMHOFNPEIEEHGGAGHGNIH), gtin);

        public void EENJNFDBEPPFPMAIJDCDHFFCINJANGFDACMN(string gln) => Set(nameof(EENJNFDBEPPFPMAIJDCDHFFCINJANGFDACMN), gln);

        public void LPEBOCPLNENMPPAHBNGDIOOJJENBNMGNJLOG(string manufacturerArticleNumber) => Set(nameof(LPEBOCPLNENMPPAHBNGDIOOJJENBNMGNJLOG), manufacturerArticleNumber);

        public void MHHIENHCFBMEJMOIHIGAOADKAALKMPJDFGIF(string etim) => Set(nameof(MHHIENHCFBMEJMOIHIGAOADKAALKMPJDFGIF), etim);

        public void KECEHKFLHNBHCDDHJOCPMGNJMCKDPGIMFEPE(Material material) => Set(nameof(KECEHKFLHNBHCDDHJOCPMGNJMCKDPGIMFEPE), material.Id);

        public void EEAPFBGIBHKNJCLOPAMMDODKKAGLPBBPBDIL(string manufacturerUrl) => Set(nameof(EEAPFBGIBHKNJCLOPAMMDODKKAGLPBBPBDIL), manufacturerUrl);

        public void PEJHPIKMHJOILCBJJFIPIACDGDOOLJBIENMD(string manufacturerType) => Set(nameof(PEJHPIKMHJOILCBJJFIPIACDGDOOLJBIENMD), manufacturerType);

        public void KGOMBMMACFIIKMHKFCDCLOAOPPMLGICJMMOJ(double width) => Set(nameof(KGOMBMMACFIIKMHKFCDCLOAOPPMLGICJMMOJ), width);

        public void OEOJNKKHKFGDLECDGPFOBNODIPDMIOAGLKDH(double height) => Set(nameof(OEOJNKKHKFGDLECDGPFOBNODIPDMIOAGLKDH), height);

        public void BOIEKKJNHPLELPIILHJFFENECDHBGEGCAHMB(double depth) => Set(nameof(BOIEKKJNHPLELPIILHJFFENECDHBGEGCAHMB), depth);

        public void IPBJHJFKMEAMOEKLKINHIDNPNIFCENKINDMD(double roundingRadius) => Set(nameof(IPBJHJFKMEAMOEKLKINHIDNPNIFCENKINDMD), roundingRadius);

        protected void Set(string parameterName, string value) => familySymbol.LookupParameter(parameterName).Set(value);

        protected void Set(string parameterName, double value) => familySymbol.LookupParameter(parameterName).Set(value);

        protected void Set(string parameterName, int value) => familySymbol.LookupParameter(parameterName).Set(value);

        protected void Set(string parameterName, ElementId value) => familySymbol.LookupParameter(parameterName).Set(value);
    }
}
