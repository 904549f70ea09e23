/*
 * Covers two refusals. The breaker converter returns null when handed a FamilySymbol instead of a
 * placed FamilyInstance. TryGetAdskColor returns false for null, empty and whitespace names, and
 * sets the name to empty and the color to null.
 */
using Autodesk.Revit.DB;
using CircuitBreakerSystem;
using RevitColorSystem;
using Xunit;

namespace Melvemex.Tests.Revit
{
    public class ConversionTests
    {
        [Fact]
        public void CircuitBreakerConverterGivesNullForAnElementThatIsNoFamilyInstance()
        {
            Family family = RevitModel.LoadFamily("Breaker");

            Assert.Null(new CircuitBreakerDTOConverter().GetConvertedDTO(RevitModel.Symbol(family, "Breaker")));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData(" ")]
        public void AdskColorIsRefusedForABlankName(string name)
        {
            Assert.False(RevitColorUtility.TryGetAdskColor(name, out string adskColorName, out Color adskColor));
            Assert.Equal(string.Empty, adskColorName);
            Assert.Null(adskColor);
        }
    }
}
