/*
 * A plain data holder for one cover's product data: product texts and identifiers, the family it
 * is built from, and its dimensions. It has no logic of its own. Callers fill it and read it back,
 * and nothing checks the values.
 */
namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models
{
    /// <summary>
    /// Product data of a cover; lengths as the family expects them.
    /// </summary>
    public class CoverProperties
    {
        public string BaseFamilyVersion { get; set; }

        public string FamilyName { get; set; }

        public string FamilySymbolName { get; set; }

        public int CoverClass { get; set; }

        public string StabiCADCategory { get; set; }

        public string Manufacturer { get; set; }

        public string Series { get; set; }

        public string CoverType { get; set; }

        public string ArticleType { get; set; }

        public string ArticleDescription { get; set; }

        public string GTIN { get; set; }

        public string GLN { get; set; }

        public string ManufacturerArticleNumber { get; set; }

        public string ETIM { get; set; }

        public string Material { get; set; }

        public string ManufacturerURL { get; set; }

        public string ManufacturerType { get; set; }

        public string FunctionId { get; set; }

        /// <summary>
        /// Width, Height, Depth and RoundingRadius are stored without checks, so zero or negative
        /// values pass through as set. Strings stay null and numbers stay zero until assigned.
        /// </summary>
        public double Width { get; set; }

        public double Height { get; set; }

        public double Depth { get; set; }

        public double RoundingRadius { get; set; }

        public int NumberOfRepresentation { get; set; }
    }
}
