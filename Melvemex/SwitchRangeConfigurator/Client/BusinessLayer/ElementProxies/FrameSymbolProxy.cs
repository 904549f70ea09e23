using Autodesk.Revit.DB;

namespace Melvemex.SwitchRangeConfigurator.Client.BusinessLayer.ElementProxies
{
    /// <summary>
    /// The parameters of a frame symbol; the three angles are in radians.
    /// </summary>
    public class FrameSymbolProxy : FamilySymbolProxy
    {
        public FrameSymbolProxy(FamilySymbol familySymbol) : base(familySymbol)
        {
        }

        public void SetFrameType(string frameType) => Set("FrameType", frameType);

        /// <summary>
        /// Integer parameter, so gang counts are written as whole numbers.
        /// </summary>
        public void SetNumberOfGangs(int numberOfGangs) => Set("NumberOfGangs", numberOfGangs);

        public void SetGangWidth(double gangWidth) => Set("GangWidth", gangWidth);

        public void SetGangHeight(double gangHeight) => Set("GangHeight", gangHeight);

        public void SetRoundingGang(double roundingGang) => Set("RoundingGang", roundingGang);

        public void SetThickness(double thickness) => Set("Thickness", thickness);

        /// <summary>
        /// In radians, Revit's internal angle unit: 90 degrees is about 1.5708.
        /// </summary>
        public void SetFirstAngle(double angle) => Set("FirstAngle", angle);

        public void SetSecondAngle(double angle) => Set("SecondAngle", angle);

        public void SetThirdAngle(double angle) => Set("ThirdAngle", angle);
    }
}
