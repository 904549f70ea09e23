/*
 * A plain data holder for one frame: product texts and identifiers, the gang count, outer and gang
 * dimensions, thickness, and whether the frame runs horizontally or vertically. It has no logic
 * and checks none of its values.
 */
using Melvemex.SwitchRangeConfigurator.Shared.Enums;

namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.Models
{
    /// <summary>
    /// Product data of a frame; lengths as the family expects them.
    /// </summary>
    public class FrameProperties
    {
        public string FamilySymbolName { get; set; }

        public string Manufacturer { get; set; }

        public string Series { get; set; }

        public string FrameType { get; set; }

        public string ArticleType { get; set; }

        public string ArticleDescription { get; set; }

        public string GTIN { get; set; }

        public string GLN { get; set; }

        public string ETIM { get; set; }

        public string ManufacturerArticleNumber { get; set; }

        public string ManufacturerType { get; set; }

        public string Material { get; set; }

        public string ManufacturerURL { get; set; }

        /// <summary>
        /// Defaults to zero and may hold any int. Nothing ties it to GangWidth, GangHeight or the
        /// outer size.
        /// </summary>
        public int NumberOfGangs { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Depth { get; set; }

        public double RoundingRadius { get; set; }

        public double GangWidth { get; set; }

        public double GangHeight { get; set; }

        public double RoundingGang { get; set; }

        public double Thickness { get; set; }

        /// <summary>
        /// Reads Horizontal when never set, because Horizontal is the enum's zero value.
        /// </summary>
        public ElementOrientations Orientation { get; set; }
    }
}
