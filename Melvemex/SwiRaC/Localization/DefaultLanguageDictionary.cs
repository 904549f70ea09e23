/*
 * Builds a default set of key-to-text pairs for the LanguageDictionary base class. The constructor
 * runs the add-in runtime's initialization first and then fills the inherited Entries collection.
 * Each pair is two lookups into StringTable.Instance by integer id, one for the key and one for
 * the value. Some pairs use the same id twice, so the text maps to itself. Others use two
 * different ids. A few pairs share one value id with a neighbouring pair. Nothing happens after
 * construction, so all of the class's behaviour lives in this one pass.
 */
namespace SwiRaC.Localization
{
    public class DefaultLanguageDictionary : LanguageDictionary
    {
        /// <summary>
        /// Every entry is added here, in source order, so a new instance is fully populated as soon
        /// as it is built. The key and value for each pair are fetched on the spot from
        /// StringTable.Instance rather than stored in this class. What Entries does with a key it
        /// already holds depends on its type in the base class. Because of that, any new key id
        /// added here should be checked against the ones already listed.
        /// </summary>
        public DefaultLanguageDictionary()
        {
            // This call comes before every StringTable lookup in the constructor. Whatever state
            // the add-in runtime sets up is therefore in place before the first key is fetched.
            // Moving it below the Entries.Add calls would let those lookups run against a runtime
            // that has not been initialized yet.
            AddinRuntime.Instance.Initialize();
            // Both arguments use id 181450, so this entry's key and value are the same text.
            // Looking the key up therefore gives back that same string unchanged. The next four
            // lines follow the same identity pattern, each with its own id.
            Entries.Add(StringTable.Instance.Get(181450), StringTable.Instance.Get(181450));
            Entries.Add(StringTable.Instance.Get(181486), StringTable.Instance.Get(181486));
            Entries.Add(StringTable.Instance.Get(181506), StringTable.Instance.Get(181506));
            Entries.Add(StringTable.Instance.Get(181556), StringTable.Instance.Get(181556));
            Entries.Add(StringTable.Instance.Get(181604), StringTable.Instance.Get(181604));
            // This is the first pair whose key id (181634) and value id (181654) differ. Looking
            // up the key text here yields a different string from the table. Most of the entries
            // from this line down to the next identity block follow this key-then-value pattern,
            // with two separate ids per call.
            Entries.Add(StringTable.Instance.Get(181634), StringTable.Instance.Get(181654));
            // This line goes back to a single id for both key and value, a lone identity pair
            // between mapped pairs. Removing or changing it affects only this one key.
            Entries.Add(StringTable.Instance.Get(181680), StringTable.Instance.Get(181680));
            Entries.Add(StringTable.Instance.Get(181708), StringTable.Instance.Get(181758));
            Entries.Add(StringTable.Instance.Get(181814), StringTable.Instance.Get(181852));
            Entries.Add(StringTable.Instance.Get(181896), StringTable.Instance.Get(181944));
            Entries.Add(StringTable.Instance.Get(181998), StringTable.Instance.Get(182036));
            Entries.Add(StringTable.Instance.Get(182080), StringTable.Instance.Get(182128));
            Entries.Add(StringTable.Instance.Get(182182), StringTable.Instance.Get(182232));
            Entries.Add(StringTable.Instance.Get(182288), StringTable.Instance.Get(182326));
            Entries.Add(StringTable.Instance.Get(182370), StringTable.Instance.Get(182392));
            Entries.Add(StringTable.Instance.Get(182420), StringTable.Instance.Get(182462));
            Entries.Add(StringTable.Instance.Get(182502), StringTable.Instance.Get(182538));
            Entries.Add(StringTable.Instance.Get(182580), StringTable.Instance.Get(182630));
            Entries.Add(StringTable.Instance.Get(182688), StringTable.Instance.Get(182742));
            Entries.Add(StringTable.Instance.Get(182810), StringTable.Instance.Get(182830));
            Entries.Add(StringTable.Instance.Get(182856), StringTable.Instance.Get(182896));
            Entries.Add(StringTable.Instance.Get(182942), StringTable.Instance.Get(182980));
            Entries.Add(StringTable.Instance.Get(183024), StringTable.Instance.Get(183076));
            Entries.Add(StringTable.Instance.Get(183134), StringTable.Instance.Get(183194));
            Entries.Add(StringTable.Instance.Get(183260), StringTable.Instance.Get(183338));
            Entries.Add(StringTable.Instance.Get(183422), StringTable.Instance.Get(183472));
            Entries.Add(StringTable.Instance.Get(183528), StringTable.Instance.Get(183600));
            Entries.Add(StringTable.Instance.Get(183678), StringTable.Instance.Get(183748));
            // This pair and the next one both use 183858 as their value id. Their two different
            // keys therefore resolve to the same text. Changing the string behind 183858 in
            // StringTable changes the value for both keys at once.
            Entries.Add(StringTable.Instance.Get(183824), StringTable.Instance.Get(183858));
            // The key id 183898 is new, but the value id repeats the one on the previous line.
            // This makes a second key that maps onto the same text.
            Entries.Add(StringTable.Instance.Get(183898), StringTable.Instance.Get(183858));
            Entries.Add(StringTable.Instance.Get(183950), StringTable.Instance.Get(184026));
            Entries.Add(StringTable.Instance.Get(184102), StringTable.Instance.Get(184174));
            Entries.Add(StringTable.Instance.Get(184234), StringTable.Instance.Get(184302));
            Entries.Add(StringTable.Instance.Get(184352), StringTable.Instance.Get(184416));
            Entries.Add(StringTable.Instance.Get(184468), StringTable.Instance.Get(184492));
            Entries.Add(StringTable.Instance.Get(184522), StringTable.Instance.Get(184568));
            Entries.Add(StringTable.Instance.Get(184620), StringTable.Instance.Get(184656));
            Entries.Add(StringTable.Instance.Get(184698), StringTable.Instance.Get(184724));
            Entries.Add(StringTable.Instance.Get(184756), StringTable.Instance.Get(184796));
            Entries.Add(StringTable.Instance.Get(184842), StringTable.Instance.Get(184868));
            Entries.Add(StringTable.Instance.Get(184900), StringTable.Instance.Get(184940));
            Entries.Add(StringTable.Instance.Get(184986), StringTable.Instance.Get(185012));
            Entries.Add(StringTable.Instance.Get(185044), StringTable.Instance.Get(185084));
            Entries.Add(StringTable.Instance.Get(185130), StringTable.Instance.Get(185156));
            Entries.Add(StringTable.Instance.Get(185188), StringTable.Instance.Get(185228));
            Entries.Add(StringTable.Instance.Get(185274), StringTable.Instance.Get(185300));
            Entries.Add(StringTable.Instance.Get(185332), StringTable.Instance.Get(185372));
            Entries.Add(StringTable.Instance.Get(185418), StringTable.Instance.Get(185444));
            Entries.Add(StringTable.Instance.Get(185476), StringTable.Instance.Get(185516));
            // From here through the line using 185880, every call passes one id twice. That makes
            // a run of eight identity pairs in a row, each mapping its text to itself.
            Entries.Add(StringTable.Instance.Get(185562), StringTable.Instance.Get(185562));
            Entries.Add(StringTable.Instance.Get(185596), StringTable.Instance.Get(185596));
            Entries.Add(StringTable.Instance.Get(185632), StringTable.Instance.Get(185632));
            Entries.Add(StringTable.Instance.Get(185668), StringTable.Instance.Get(185668));
            Entries.Add(StringTable.Instance.Get(185714), StringTable.Instance.Get(185714));
            Entries.Add(StringTable.Instance.Get(185762), StringTable.Instance.Get(185762));
            Entries.Add(StringTable.Instance.Get(185822), StringTable.Instance.Get(185822));
            Entries.Add(StringTable.Instance.Get(185880), StringTable.Instance.Get(185880));
            // Mapped pairs resume here, each with a separate key id and value id. This pattern
            // holds for the run of lines that follow.
            Entries.Add(StringTable.Instance.Get(185930), StringTable.Instance.Get(185954));
            Entries.Add(StringTable.Instance.Get(185984), StringTable.Instance.Get(186010));
            Entries.Add(StringTable.Instance.Get(186042), StringTable.Instance.Get(186082));
            Entries.Add(StringTable.Instance.Get(186128), StringTable.Instance.Get(186154));
            Entries.Add(StringTable.Instance.Get(186186), StringTable.Instance.Get(186226));
            Entries.Add(StringTable.Instance.Get(186272), StringTable.Instance.Get(186300));
            Entries.Add(StringTable.Instance.Get(186334), StringTable.Instance.Get(186388));
            Entries.Add(StringTable.Instance.Get(186448), StringTable.Instance.Get(186474));
            Entries.Add(StringTable.Instance.Get(186506), StringTable.Instance.Get(186532));
            Entries.Add(StringTable.Instance.Get(186564), StringTable.Instance.Get(186592));
            Entries.Add(StringTable.Instance.Get(186626), StringTable.Instance.Get(186654));
            Entries.Add(StringTable.Instance.Get(186688), StringTable.Instance.Get(186726));
            Entries.Add(StringTable.Instance.Get(186770), StringTable.Instance.Get(186798));
            Entries.Add(StringTable.Instance.Get(186832), StringTable.Instance.Get(186882));
            Entries.Add(StringTable.Instance.Get(186938), StringTable.Instance.Get(186988));
            Entries.Add(StringTable.Instance.Get(187044), StringTable.Instance.Get(187094));
            Entries.Add(StringTable.Instance.Get(187150), StringTable.Instance.Get(187196));
            Entries.Add(StringTable.Instance.Get(187248), StringTable.Instance.Get(187284));
            Entries.Add(StringTable.Instance.Get(187326), StringTable.Instance.Get(187368));
            Entries.Add(StringTable.Instance.Get(187416), StringTable.Instance.Get(187452));
            Entries.Add(StringTable.Instance.Get(187494), StringTable.Instance.Get(187548));
            Entries.Add(StringTable.Instance.Get(187608), StringTable.Instance.Get(187666));
            Entries.Add(StringTable.Instance.Get(187730), StringTable.Instance.Get(187780));
            Entries.Add(StringTable.Instance.Get(187836), StringTable.Instance.Get(187920));
            Entries.Add(StringTable.Instance.Get(188010), StringTable.Instance.Get(188084));
            // Value id 188258 is shared by this line and the next two. That means three distinct
            // keys, 188164, 188356 and 188450, all resolve to one piece of text.
            Entries.Add(StringTable.Instance.Get(188164), StringTable.Instance.Get(188258));
            // This is the second of the three keys pointing at value id 188258.
            Entries.Add(StringTable.Instance.Get(188356), StringTable.Instance.Get(188258));
            // This is the third key sharing value id 188258. Editing that one string in the table
            // changes the result for all three keys.
            Entries.Add(StringTable.Instance.Get(188450), StringTable.Instance.Get(188258));
            Entries.Add(StringTable.Instance.Get(188544), StringTable.Instance.Get(188588));
            Entries.Add(StringTable.Instance.Get(188638), StringTable.Instance.Get(188696));
            Entries.Add(StringTable.Instance.Get(188760), StringTable.Instance.Get(188848));
            Entries.Add(StringTable.Instance.Get(188942), StringTable.Instance.Get(188996));
            Entries.Add(StringTable.Instance.Get(189056), StringTable.Instance.Get(189100));
            Entries.Add(StringTable.Instance.Get(189150), StringTable.Instance.Get(189228));
            Entries.Add(StringTable.Instance.Get(189312), StringTable.Instance.Get(189400));
            // From here to the end of the constructor, every call passes the same id for key and
            // value. Each of these entries is an identity pair that hands back its key text
            // unchanged.
            Entries.Add(StringTable.Instance.Get(189494), StringTable.Instance.Get(189494));
            Entries.Add(StringTable.Instance.Get(189542), StringTable.Instance.Get(189542));
            Entries.Add(StringTable.Instance.Get(189606), StringTable.Instance.Get(189606));
            Entries.Add(StringTable.Instance.Get(189664), StringTable.Instance.Get(189664));
            Entries.Add(StringTable.Instance.Get(189702), StringTable.Instance.Get(189702));
            Entries.Add(StringTable.Instance.Get(189766), StringTable.Instance.Get(189766));
            Entries.Add(StringTable.Instance.Get(189824), StringTable.Instance.Get(189824));
            Entries.Add(StringTable.Instance.Get(189860), StringTable.Instance.Get(189860));
            Entries.Add(StringTable.Instance.Get(189898), StringTable.Instance.Get(189898));
            Entries.Add(StringTable.Instance.Get(189938), StringTable.Instance.Get(189938));
            Entries.Add(StringTable.Instance.Get(189994), StringTable.Instance.Get(189994));
            Entries.Add(StringTable.Instance.Get(190036), StringTable.Instance.Get(190036));
            Entries.Add(StringTable.Instance.Get(190094), StringTable.Instance.Get(190094));
            Entries.Add(StringTable.Instance.Get(190140), StringTable.Instance.Get(190140));
            Entries.Add(StringTable.Instance.Get(190202), StringTable.Instance.Get(190202));
            // This is the last identity pair, and the constructor ends here. After this line
            // Entries holds one pair for every Add call above. Any further pairs would have to be
            // added through the base class after construction.
            Entries.Add(StringTable.Instance.Get(190254), StringTable.Instance.Get(190254));
        }
    }
}
