using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using SwiRaC;
using SwiRaC.Localization;
using SwiRaC.Mappings;
using Xunit;

namespace Melvemex.Tests.Presentation
{
    // The string-store stand-in gives back each id's decimal text, so the entries show the ids in the order the code adds them.
    public class SwiRaCTests
    {
        private static string[][] Pairs(OrderedDictionary table)
        {
            return table.Cast<DictionaryEntry>().Select(e => new[] { (string)e.Key, (string)e.Value }).ToArray();
        }

        [Fact]
        public void PluginItemNames_ListsEveryNameOnceAsItsOwnValue_InWrittenOrder()
        {
            var pairs = Pairs(new PluginItemNames().Entries);

            Assert.Equal(122, pairs.Length);
            Assert.All(pairs, p => Assert.Equal(p[0], p[1]));
            Assert.Equal(new[] { "181896", "190606", "181998" }, pairs.Skip(9).Take(3).Select(p => p[0]));
            Assert.Equal(new[] { "184352", "184234" }, pairs.Skip(43).Take(2).Select(p => p[0]));
            Assert.Equal("197136", pairs.Last()[0]);
        }

        [Fact]
        public void DefaultLanguageDictionary_FillsKeyTextPairs_InWrittenOrder()
        {
            var pairs = Pairs(new DefaultLanguageDictionary().Entries);

            Assert.Equal(108, pairs.Length);
            Assert.Equal(new[] { "181450", "181450" }, pairs[0]);
            Assert.Equal(new[] { "181634", "181654" }, pairs[5]);
            Assert.Equal(new[] { "183898", "183858" }, pairs[29]);
            Assert.Equal(new[] { "190254", "190254" }, pairs.Last());
        }

        [Fact]
        public void DefaultNameMappings_FillsOriginalToMappedPairs_InWrittenOrder()
        {
            var pairs = Pairs(new DefaultNameMappings().Mappings);

            Assert.Equal(108, pairs.Length);
            Assert.Equal(new[] { "181450", "190302" }, pairs[0]);
            Assert.Equal(new[] { "181556", "181556" }, pairs[3]);
            Assert.Equal(new[] { "184352", "184234" }, pairs.Skip(40).Take(2).Select(p => p[0]));
            Assert.Equal(new[] { "196230", "196230" }, pairs.Last());
        }
    }
}
