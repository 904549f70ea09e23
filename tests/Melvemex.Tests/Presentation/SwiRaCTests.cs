/*
 * Pins the entry counts that the constructors fill in. The language dictionary and the name
 * mappings both hold 108 entries, and the plugin item names hold 122.
 */
using SwiRaC;
using SwiRaC.Localization;
using SwiRaC.Mappings;
using Xunit;

namespace Melvemex.Tests.Presentation
{
    public class SwiRaCTests
    {
        [Fact]
        public void NameTables_AreFilledInFullByTheirConstructors()
        {
            Assert.Equal(122, new PluginItemNames().Entries.Count);
            Assert.Equal(108, new DefaultLanguageDictionary().Entries.Count);
            Assert.Equal(108, new DefaultNameMappings().Mappings.Count);
        }
    }
}
