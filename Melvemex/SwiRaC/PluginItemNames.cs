/*
 * Builds a fixed list of plugin item entries whenever an instance is created, filling the
 * inherited Entries collection with strings fetched from StringTable.Instance by numeric id. The
 * constructor first calls PluginContext.Current.EnsureInitialized and only afterwards performs the
 * lookups, so every lookup runs after that call. Each entry is added with the same fetched string
 * as both of its arguments, pairing a name with itself. The collection, and whatever later reads
 * it, belong to PluginItemList; this class only decides which strings go in and in what sequence.
 */
namespace SwiRaC
{
    /// <summary>
    /// Declares no fields or methods of its own; everything it contributes happens in the
    /// constructor. Entries must already be usable when the constructor body runs, and C# runs the
    /// PluginItemList constructor before this body, so any setup the base class performs is
    /// finished by then.
    /// </summary>
    public class PluginItemNames : PluginItemList
    {
        /// <summary>
        /// All the work happens eagerly here: 122 Add calls, each making two
        /// StringTable.Instance.Get calls with the same id. Building one instance therefore
        /// performs 244 lookups and 122 additions before the object is returned to the caller.
        /// </summary>
        public PluginItemNames()
        {
            // The initialization call comes first so that none of the lookups below run before it.
            // Moving any Add line above this one would fetch strings before PluginContext.Current
            // has been asked to initialize. If this call throws, the constructor stops before a
            // single entry is added.
            PluginContext.Current.EnsureInitialized();
            // Each line looks up one id twice and passes both results to Entries.Add. For 181450
            // both arguments are StringTable.Instance.Get(181450), so the two arguments match only
            // as long as Get returns the same string for repeated calls with one id. To add
            // another item, copy this pattern with the new id in both places.
            Entries.Add(StringTable.Instance.Get(181450), StringTable.Instance.Get(181450));
            Entries.Add(StringTable.Instance.Get(181486), StringTable.Instance.Get(181486));
            Entries.Add(StringTable.Instance.Get(181506), StringTable.Instance.Get(181506));
            Entries.Add(StringTable.Instance.Get(181556), StringTable.Instance.Get(181556));
            Entries.Add(StringTable.Instance.Get(181604), StringTable.Instance.Get(181604));
            Entries.Add(StringTable.Instance.Get(181634), StringTable.Instance.Get(181634));
            Entries.Add(StringTable.Instance.Get(181680), StringTable.Instance.Get(181680));
            Entries.Add(StringTable.Instance.Get(181708), StringTable.Instance.Get(181708));
            Entries.Add(StringTable.Instance.Get(181814), StringTable.Instance.Get(181814));
            Entries.Add(StringTable.Instance.Get(181896), StringTable.Instance.Get(181896));
            // The ids are not in ascending order: 190606 sits between 181896 and 181998, and
            // 190724 follows two lines later. The order of the Add calls, not the numeric order of
            // the ids, decides the order in which entries are added, so sorting these lines would
            // change that sequence.
            Entries.Add(StringTable.Instance.Get(190606), StringTable.Instance.Get(190606));
            Entries.Add(StringTable.Instance.Get(181998), StringTable.Instance.Get(181998));
            Entries.Add(StringTable.Instance.Get(190724), StringTable.Instance.Get(190724));
            Entries.Add(StringTable.Instance.Get(182080), StringTable.Instance.Get(182080));
            Entries.Add(StringTable.Instance.Get(182182), StringTable.Instance.Get(182182));
            Entries.Add(StringTable.Instance.Get(196264), StringTable.Instance.Get(196264));
            Entries.Add(StringTable.Instance.Get(182288), StringTable.Instance.Get(182288));
            Entries.Add(StringTable.Instance.Get(182370), StringTable.Instance.Get(182370));
            Entries.Add(StringTable.Instance.Get(190996), StringTable.Instance.Get(190996));
            Entries.Add(StringTable.Instance.Get(191086), StringTable.Instance.Get(191086));
            Entries.Add(StringTable.Instance.Get(182420), StringTable.Instance.Get(182420));
            Entries.Add(StringTable.Instance.Get(191248), StringTable.Instance.Get(191248));
            Entries.Add(StringTable.Instance.Get(191362), StringTable.Instance.Get(191362));
            Entries.Add(StringTable.Instance.Get(191444), StringTable.Instance.Get(191444));
            Entries.Add(StringTable.Instance.Get(191558), StringTable.Instance.Get(191558));
            Entries.Add(StringTable.Instance.Get(182502), StringTable.Instance.Get(182502));
            Entries.Add(StringTable.Instance.Get(182580), StringTable.Instance.Get(182580));
            Entries.Add(StringTable.Instance.Get(182688), StringTable.Instance.Get(182688));
            Entries.Add(StringTable.Instance.Get(182810), StringTable.Instance.Get(182810));
            Entries.Add(StringTable.Instance.Get(182856), StringTable.Instance.Get(182856));
            Entries.Add(StringTable.Instance.Get(191902), StringTable.Instance.Get(191902));
            Entries.Add(StringTable.Instance.Get(191968), StringTable.Instance.Get(191968));
            Entries.Add(StringTable.Instance.Get(182942), StringTable.Instance.Get(182942));
            Entries.Add(StringTable.Instance.Get(183024), StringTable.Instance.Get(183024));
            Entries.Add(StringTable.Instance.Get(183134), StringTable.Instance.Get(183134));
            Entries.Add(StringTable.Instance.Get(183260), StringTable.Instance.Get(183260));
            Entries.Add(StringTable.Instance.Get(183422), StringTable.Instance.Get(183422));
            Entries.Add(StringTable.Instance.Get(183528), StringTable.Instance.Get(183528));
            Entries.Add(StringTable.Instance.Get(183678), StringTable.Instance.Get(183678));
            Entries.Add(StringTable.Instance.Get(183824), StringTable.Instance.Get(183824));
            Entries.Add(StringTable.Instance.Get(183898), StringTable.Instance.Get(183898));
            Entries.Add(StringTable.Instance.Get(183950), StringTable.Instance.Get(183950));
            Entries.Add(StringTable.Instance.Get(184102), StringTable.Instance.Get(184102));
            // Here too the sequence differs from numeric order, with 184352 added before 184234.
            // When inserting or moving entries, edit the existing sequence in place rather than
            // assuming the ids are sorted.
            Entries.Add(StringTable.Instance.Get(184352), StringTable.Instance.Get(184352));
            Entries.Add(StringTable.Instance.Get(184234), StringTable.Instance.Get(184234));
            Entries.Add(StringTable.Instance.Get(192800), StringTable.Instance.Get(192800));
            Entries.Add(StringTable.Instance.Get(192858), StringTable.Instance.Get(192858));
            Entries.Add(StringTable.Instance.Get(192944), StringTable.Instance.Get(192944));
            Entries.Add(StringTable.Instance.Get(193034), StringTable.Instance.Get(193034));
            Entries.Add(StringTable.Instance.Get(193112), StringTable.Instance.Get(193112));
            Entries.Add(StringTable.Instance.Get(184468), StringTable.Instance.Get(184468));
            Entries.Add(StringTable.Instance.Get(184522), StringTable.Instance.Get(184522));
            Entries.Add(StringTable.Instance.Get(184620), StringTable.Instance.Get(184620));
            Entries.Add(StringTable.Instance.Get(184698), StringTable.Instance.Get(184698));
            Entries.Add(StringTable.Instance.Get(184756), StringTable.Instance.Get(184756));
            Entries.Add(StringTable.Instance.Get(184842), StringTable.Instance.Get(184842));
            Entries.Add(StringTable.Instance.Get(184900), StringTable.Instance.Get(184900));
            Entries.Add(StringTable.Instance.Get(184986), StringTable.Instance.Get(184986));
            Entries.Add(StringTable.Instance.Get(185044), StringTable.Instance.Get(185044));
            Entries.Add(StringTable.Instance.Get(185130), StringTable.Instance.Get(185130));
            Entries.Add(StringTable.Instance.Get(185188), StringTable.Instance.Get(185188));
            Entries.Add(StringTable.Instance.Get(185274), StringTable.Instance.Get(185274));
            Entries.Add(StringTable.Instance.Get(185332), StringTable.Instance.Get(185332));
            Entries.Add(StringTable.Instance.Get(185418), StringTable.Instance.Get(185418));
            Entries.Add(StringTable.Instance.Get(185476), StringTable.Instance.Get(185476));
            // A run of ids from 196314 to 196590 is placed between 185476 and 185930. A line's
            // position in this list is its position in the sequence of additions, regardless of
            // how its id compares with its neighbours.
            Entries.Add(StringTable.Instance.Get(196314), StringTable.Instance.Get(196314));
            Entries.Add(StringTable.Instance.Get(196342), StringTable.Instance.Get(196342));
            Entries.Add(StringTable.Instance.Get(196372), StringTable.Instance.Get(196372));
            Entries.Add(StringTable.Instance.Get(196402), StringTable.Instance.Get(196402));
            Entries.Add(StringTable.Instance.Get(196442), StringTable.Instance.Get(196442));
            Entries.Add(StringTable.Instance.Get(196484), StringTable.Instance.Get(196484));
            Entries.Add(StringTable.Instance.Get(196538), StringTable.Instance.Get(196538));
            Entries.Add(StringTable.Instance.Get(196590), StringTable.Instance.Get(196590));
            Entries.Add(StringTable.Instance.Get(185930), StringTable.Instance.Get(185930));
            Entries.Add(StringTable.Instance.Get(185984), StringTable.Instance.Get(185984));
            Entries.Add(StringTable.Instance.Get(186042), StringTable.Instance.Get(186042));
            Entries.Add(StringTable.Instance.Get(186128), StringTable.Instance.Get(186128));
            Entries.Add(StringTable.Instance.Get(186186), StringTable.Instance.Get(186186));
            // 194356 appears among ids in the 186 thousands. Adding or removing a line anywhere in
            // this list shifts every later addition by one place in the order Entries receives
            // them.
            Entries.Add(StringTable.Instance.Get(194356), StringTable.Instance.Get(194356));
            Entries.Add(StringTable.Instance.Get(186272), StringTable.Instance.Get(186272));
            Entries.Add(StringTable.Instance.Get(186334), StringTable.Instance.Get(186334));
            Entries.Add(StringTable.Instance.Get(186448), StringTable.Instance.Get(186448));
            Entries.Add(StringTable.Instance.Get(186506), StringTable.Instance.Get(186506));
            Entries.Add(StringTable.Instance.Get(186564), StringTable.Instance.Get(186564));
            Entries.Add(StringTable.Instance.Get(186626), StringTable.Instance.Get(186626));
            Entries.Add(StringTable.Instance.Get(186688), StringTable.Instance.Get(186688));
            Entries.Add(StringTable.Instance.Get(186770), StringTable.Instance.Get(186770));
            Entries.Add(StringTable.Instance.Get(186832), StringTable.Instance.Get(186832));
            Entries.Add(StringTable.Instance.Get(186938), StringTable.Instance.Get(186938));
            Entries.Add(StringTable.Instance.Get(187044), StringTable.Instance.Get(187044));
            Entries.Add(StringTable.Instance.Get(187150), StringTable.Instance.Get(187150));
            Entries.Add(StringTable.Instance.Get(187248), StringTable.Instance.Get(187248));
            Entries.Add(StringTable.Instance.Get(187326), StringTable.Instance.Get(187326));
            // Another block, from 196634 to 196856, interrupts the ids in the 187 thousands before
            // the sequence continues with 187416.
            Entries.Add(StringTable.Instance.Get(196634), StringTable.Instance.Get(196634));
            Entries.Add(StringTable.Instance.Get(196682), StringTable.Instance.Get(196682));
            Entries.Add(StringTable.Instance.Get(196734), StringTable.Instance.Get(196734));
            Entries.Add(StringTable.Instance.Get(196778), StringTable.Instance.Get(196778));
            Entries.Add(StringTable.Instance.Get(196856), StringTable.Instance.Get(196856));
            Entries.Add(StringTable.Instance.Get(187416), StringTable.Instance.Get(187416));
            Entries.Add(StringTable.Instance.Get(187494), StringTable.Instance.Get(187494));
            Entries.Add(StringTable.Instance.Get(187608), StringTable.Instance.Get(187608));
            Entries.Add(StringTable.Instance.Get(187730), StringTable.Instance.Get(187730));
            Entries.Add(StringTable.Instance.Get(187836), StringTable.Instance.Get(187836));
            Entries.Add(StringTable.Instance.Get(188010), StringTable.Instance.Get(188010));
            Entries.Add(StringTable.Instance.Get(188164), StringTable.Instance.Get(188164));
            Entries.Add(StringTable.Instance.Get(188356), StringTable.Instance.Get(188356));
            Entries.Add(StringTable.Instance.Get(188450), StringTable.Instance.Get(188450));
            Entries.Add(StringTable.Instance.Get(188544), StringTable.Instance.Get(188544));
            Entries.Add(StringTable.Instance.Get(188638), StringTable.Instance.Get(188638));
            Entries.Add(StringTable.Instance.Get(188760), StringTable.Instance.Get(188760));
            Entries.Add(StringTable.Instance.Get(188942), StringTable.Instance.Get(188942));
            Entries.Add(StringTable.Instance.Get(189056), StringTable.Instance.Get(189056));
            Entries.Add(StringTable.Instance.Get(189150), StringTable.Instance.Get(189150));
            Entries.Add(StringTable.Instance.Get(189312), StringTable.Instance.Get(189312));
            // Ids 196890 through 197084 are added here, between 189312 and 195916. This is the
            // last of several runs of ids in the 196 and 197 thousands that are spread through the
            // list.
            Entries.Add(StringTable.Instance.Get(196890), StringTable.Instance.Get(196890));
            Entries.Add(StringTable.Instance.Get(196932), StringTable.Instance.Get(196932));
            Entries.Add(StringTable.Instance.Get(196984), StringTable.Instance.Get(196984));
            Entries.Add(StringTable.Instance.Get(197034), StringTable.Instance.Get(197034));
            Entries.Add(StringTable.Instance.Get(197084), StringTable.Instance.Get(197084));
            // 195916 and 195994 come after 197084 and before the final 197136, so this tail is
            // also out of numeric order.
            Entries.Add(StringTable.Instance.Get(195916), StringTable.Instance.Get(195916));
            Entries.Add(StringTable.Instance.Get(195994), StringTable.Instance.Get(195994));
            // Last of the 122 additions. Once this line returns, all Add calls have run in the
            // order written, after anything the base constructor may already have put into
            // Entries, and the finished instance is handed back to whoever created it.
            Entries.Add(StringTable.Instance.Get(197136), StringTable.Instance.Get(197136));
        }
    }
}
