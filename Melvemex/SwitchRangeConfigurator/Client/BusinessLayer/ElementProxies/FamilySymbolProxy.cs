using Autodesk.Revit.DB;

namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.ElementProxies
{
    /// <summary>
    /// Writes product values to a family symbol, each setter to one parameter of the symbol: the
    /// one named after the value it sets. Setting needs an open transaction, and the symbol must
    /// have the parameter.
    /// </summary>
    public abstract class FamilySymbolProxy
    {
        private readonly FamilySymbol familySymbol;

        protected FamilySymbolProxy(FamilySymbol familySymbol)
        {
            this.familySymbol = familySymbol;
        }

        public void SetManufacturer(string manufacturer) => Set("Manufacturer", manufacturer);

        public void SetSeries(string series) => Set("Series", series);

        public void SetArticleType(string articleType) => Set("ArticleType", articleType);

        public void SetArticleTypeCopy(string articleType) => Set("ArticleTypeCopy", articleType);

        public void SetArticleDescription(string articleDescription) => Set("ArticleDescription", articleDescription);

        public void SetArticleDescriptionCopy(string articleDescription) => Set("ArticleDescriptionCopy", articleDescription);

        public void SetGtin(string gtin) => Set("Gtin", gtin);

        public void SetGln(string gln) => Set("Gln", gln);

        public void SetManufacturerArticleNumber(string manufacturerArticleNumber) => Set("ManufacturerArticleNumber", manufacturerArticleNumber);

        public void SetEtim(string etim) => Set("Etim", etim);

        /// <summary>
        /// Stores the material's element id rather than its name, so the material must not be null.
        /// </summary>
        public void SetMaterial(Material material) => Set("Material", material.Id);

        public void SetManufacturerUrl(string manufacturerUrl) => Set("ManufacturerUrl", manufacturerUrl);

        public void SetManufacturerType(string manufacturerType) => Set("ManufacturerType", manufacturerType);

        /// <summary>
        /// Lengths are written as given, in Revit's internal units; nothing is converted here.
        /// </summary>
        public void SetWidth(double width) => Set("Width", width);

        public void SetHeight(double height) => Set("Height", height);

        public void SetDepth(double depth) => Set("Depth", depth);

        public void SetRoundingRadius(double roundingRadius) => Set("RoundingRadius", roundingRadius);

        /// <summary>
        /// LookupParameter returns null when the symbol has no parameter of that name, and the call
        /// then throws NullReferenceException.
        /// </summary>
        protected void Set(string parameterName, string value) => familySymbol.LookupParameter(parameterName).Set(value);

        protected void Set(string parameterName, double value) => familySymbol.LookupParameter(parameterName).Set(value);

        protected void Set(string parameterName, int value) => familySymbol.LookupParameter(parameterName).Set(value);

        /// <summary>
        /// The overload is picked by the value's C# type, which must fit the parameter's storage
        /// type.
        /// </summary>
        protected void Set(string parameterName, ElementId value) => familySymbol.LookupParameter(parameterName).Set(value);
    }
}
