/*
 * Fills an inherited name table with a fixed set of 108 pairs, each made of two text values looked
 * up by integer id in StringTable.Default. All the work happens in the constructor. It first calls
 * RuntimeSetup.Current.EnsureInitialized, then makes one Mappings.Add call per pair, so every new
 * instance starts with the same contents. The class keeps no state of its own; the Mappings member
 * and any lookups against it belong to NameMappingBase. Fourteen of the pairs use the same id on
 * both sides, so those names map to themselves.
 */
namespace SwiRaC.Mappings
{
    /// <summary>
    /// Derives from NameMappingBase and adds only a constructor. Everything that reads the pairs
    /// back lives in the base class.
    /// </summary>
    public class DefaultNameMappings : NameMappingBase
    {
        /// <summary>
        /// Takes no arguments, so the contents cannot vary between instances. Each construction
        /// repeats all 216 StringTable.Default.Get calls rather than sharing one filled table.
        /// </summary>
        public DefaultNameMappings()
        {
            // This call runs before the first StringTable.Default.Get call, so whatever setup it
            // performs comes before every lookup below. Moving it under the Add calls would
            // reverse that order.
            RuntimeSetup.Current.EnsureInitialized();
            // Each line builds one pair. The first Get call supplies the key side and the second
            // supplies the value side, both passed straight to Mappings.Add. For example, this
            // line pairs the text stored under id 181450 with the text stored under id 190302.
            // Across the whole constructor, no two lines pass the same first-argument id. Whether
            // two different ids could still yield equal text depends on StringTable's contents,
            // not on this code.
            Mappings.Add(StringTable.Default.Get(181450), StringTable.Default.Get(190302));
            Mappings.Add(StringTable.Default.Get(181486), StringTable.Default.Get(190344));
            Mappings.Add(StringTable.Default.Get(181506), StringTable.Default.Get(190370));
            Mappings.Add(StringTable.Default.Get(181556), StringTable.Default.Get(181556));
            Mappings.Add(StringTable.Default.Get(181604), StringTable.Default.Get(181604));
            Mappings.Add(StringTable.Default.Get(181634), StringTable.Default.Get(190426));
            Mappings.Add(StringTable.Default.Get(181680), StringTable.Default.Get(181680));
            Mappings.Add(StringTable.Default.Get(181708), StringTable.Default.Get(190452));
            Mappings.Add(StringTable.Default.Get(181814), StringTable.Default.Get(190508));
            Mappings.Add(StringTable.Default.Get(181896), StringTable.Default.Get(190552));
            // Key ids are not confined to one numeric range. Most fall between 181450 and 189312,
            // but this one, 190606, sits among the value ids. Nothing in the constructor depends
            // on which range an id falls in.
            Mappings.Add(StringTable.Default.Get(190606), StringTable.Default.Get(190640));
            Mappings.Add(StringTable.Default.Get(181998), StringTable.Default.Get(190680));
            Mappings.Add(StringTable.Default.Get(190724), StringTable.Default.Get(190766));
            Mappings.Add(StringTable.Default.Get(182080), StringTable.Default.Get(190814));
            Mappings.Add(StringTable.Default.Get(182182), StringTable.Default.Get(190868));
            Mappings.Add(StringTable.Default.Get(182288), StringTable.Default.Get(190924));
            Mappings.Add(StringTable.Default.Get(182370), StringTable.Default.Get(190968));
            // Another key id from the higher range, 190996. It is paired with a different value
            // id, 191038, so this is not a self-mapping.
            Mappings.Add(StringTable.Default.Get(190996), StringTable.Default.Get(191038));
            Mappings.Add(StringTable.Default.Get(191086), StringTable.Default.Get(191140));
            Mappings.Add(StringTable.Default.Get(182420), StringTable.Default.Get(191200));
            Mappings.Add(StringTable.Default.Get(191248), StringTable.Default.Get(191302));
            Mappings.Add(StringTable.Default.Get(191362), StringTable.Default.Get(191400));
            Mappings.Add(StringTable.Default.Get(191444), StringTable.Default.Get(191498));
            Mappings.Add(StringTable.Default.Get(191558), StringTable.Default.Get(191612));
            Mappings.Add(StringTable.Default.Get(182502), StringTable.Default.Get(191672));
            Mappings.Add(StringTable.Default.Get(182580), StringTable.Default.Get(191714));
            Mappings.Add(StringTable.Default.Get(182688), StringTable.Default.Get(191770));
            Mappings.Add(StringTable.Default.Get(182810), StringTable.Default.Get(191830));
            Mappings.Add(StringTable.Default.Get(182856), StringTable.Default.Get(191856));
            Mappings.Add(StringTable.Default.Get(191902), StringTable.Default.Get(191932));
            Mappings.Add(StringTable.Default.Get(191968), StringTable.Default.Get(192018));
            Mappings.Add(StringTable.Default.Get(182942), StringTable.Default.Get(192074));
            Mappings.Add(StringTable.Default.Get(183024), StringTable.Default.Get(192118));
            Mappings.Add(StringTable.Default.Get(183422), StringTable.Default.Get(192176));
            Mappings.Add(StringTable.Default.Get(183528), StringTable.Default.Get(192232));
            Mappings.Add(StringTable.Default.Get(183678), StringTable.Default.Get(192310));
            Mappings.Add(StringTable.Default.Get(183824), StringTable.Default.Get(192386));
            Mappings.Add(StringTable.Default.Get(183898), StringTable.Default.Get(192426));
            Mappings.Add(StringTable.Default.Get(183950), StringTable.Default.Get(192484));
            Mappings.Add(StringTable.Default.Get(184102), StringTable.Default.Get(192578));
            // Key ids are not kept in ascending order: 184352 here comes before 184234 on the next
            // line. A new pair therefore need not be slotted by id, and nothing in this
            // constructor sorts the pairs.
            Mappings.Add(StringTable.Default.Get(184352), StringTable.Default.Get(192656));
            Mappings.Add(StringTable.Default.Get(184234), StringTable.Default.Get(192726));
            Mappings.Add(StringTable.Default.Get(192800), StringTable.Default.Get(192826));
            Mappings.Add(StringTable.Default.Get(192858), StringTable.Default.Get(192898));
            Mappings.Add(StringTable.Default.Get(192944), StringTable.Default.Get(192986));
            Mappings.Add(StringTable.Default.Get(193034), StringTable.Default.Get(193070));
            Mappings.Add(StringTable.Default.Get(193112), StringTable.Default.Get(193158));
            Mappings.Add(StringTable.Default.Get(184468), StringTable.Default.Get(193210));
            Mappings.Add(StringTable.Default.Get(184522), StringTable.Default.Get(193240));
            Mappings.Add(StringTable.Default.Get(184620), StringTable.Default.Get(193292));
            Mappings.Add(StringTable.Default.Get(184698), StringTable.Default.Get(193334));
            Mappings.Add(StringTable.Default.Get(184756), StringTable.Default.Get(193366));
            Mappings.Add(StringTable.Default.Get(184842), StringTable.Default.Get(193412));
            Mappings.Add(StringTable.Default.Get(184900), StringTable.Default.Get(193444));
            Mappings.Add(StringTable.Default.Get(184986), StringTable.Default.Get(193490));
            Mappings.Add(StringTable.Default.Get(185044), StringTable.Default.Get(193522));
            Mappings.Add(StringTable.Default.Get(185130), StringTable.Default.Get(193568));
            Mappings.Add(StringTable.Default.Get(185188), StringTable.Default.Get(193600));
            Mappings.Add(StringTable.Default.Get(185274), StringTable.Default.Get(193646));
            Mappings.Add(StringTable.Default.Get(185332), StringTable.Default.Get(193678));
            Mappings.Add(StringTable.Default.Get(185418), StringTable.Default.Get(193724));
            Mappings.Add(StringTable.Default.Get(185476), StringTable.Default.Get(193756));
            Mappings.Add(StringTable.Default.Get(193802), StringTable.Default.Get(193802));
            Mappings.Add(StringTable.Default.Get(193836), StringTable.Default.Get(193836));
            Mappings.Add(StringTable.Default.Get(193872), StringTable.Default.Get(193872));
            Mappings.Add(StringTable.Default.Get(193908), StringTable.Default.Get(193908));
            Mappings.Add(StringTable.Default.Get(193954), StringTable.Default.Get(193954));
            Mappings.Add(StringTable.Default.Get(194002), StringTable.Default.Get(194002));
            Mappings.Add(StringTable.Default.Get(194062), StringTable.Default.Get(194062));
            Mappings.Add(StringTable.Default.Get(194120), StringTable.Default.Get(194120));
            Mappings.Add(StringTable.Default.Get(185930), StringTable.Default.Get(194170));
            Mappings.Add(StringTable.Default.Get(185984), StringTable.Default.Get(194200));
            Mappings.Add(StringTable.Default.Get(186042), StringTable.Default.Get(194232));
            Mappings.Add(StringTable.Default.Get(186128), StringTable.Default.Get(194278));
            Mappings.Add(StringTable.Default.Get(186186), StringTable.Default.Get(194310));
            // Both ids here, 194356 and 194382, come from the higher range. This pairing works the
            // same way as those with a lower key id.
            Mappings.Add(StringTable.Default.Get(194356), StringTable.Default.Get(194382));
            Mappings.Add(StringTable.Default.Get(186272), StringTable.Default.Get(194414));
            Mappings.Add(StringTable.Default.Get(186334), StringTable.Default.Get(194448));
            Mappings.Add(StringTable.Default.Get(186448), StringTable.Default.Get(194508));
            Mappings.Add(StringTable.Default.Get(186506), StringTable.Default.Get(194540));
            Mappings.Add(StringTable.Default.Get(186564), StringTable.Default.Get(194572));
            Mappings.Add(StringTable.Default.Get(186626), StringTable.Default.Get(194606));
            Mappings.Add(StringTable.Default.Get(186688), StringTable.Default.Get(194640));
            Mappings.Add(StringTable.Default.Get(186770), StringTable.Default.Get(194684));
            Mappings.Add(StringTable.Default.Get(186832), StringTable.Default.Get(194718));
            Mappings.Add(StringTable.Default.Get(186938), StringTable.Default.Get(194774));
            Mappings.Add(StringTable.Default.Get(187044), StringTable.Default.Get(194830));
            Mappings.Add(StringTable.Default.Get(187150), StringTable.Default.Get(194886));
            Mappings.Add(StringTable.Default.Get(187248), StringTable.Default.Get(194938));
            Mappings.Add(StringTable.Default.Get(187326), StringTable.Default.Get(194980));
            Mappings.Add(StringTable.Default.Get(187416), StringTable.Default.Get(195028));
            Mappings.Add(StringTable.Default.Get(187494), StringTable.Default.Get(195070));
            Mappings.Add(StringTable.Default.Get(187608), StringTable.Default.Get(195130));
            Mappings.Add(StringTable.Default.Get(187730), StringTable.Default.Get(195194));
            Mappings.Add(StringTable.Default.Get(187836), StringTable.Default.Get(195250));
            Mappings.Add(StringTable.Default.Get(188010), StringTable.Default.Get(195340));
            // Value ids keep rising through the rest of the list, as they do almost everywhere
            // above; only the self-mapping lines break that pattern. The order in which pairs are
            // added is the only order this code imposes on them.
            Mappings.Add(StringTable.Default.Get(188544), StringTable.Default.Get(195420));
            Mappings.Add(StringTable.Default.Get(188638), StringTable.Default.Get(195470));
            Mappings.Add(StringTable.Default.Get(188760), StringTable.Default.Get(195534));
            Mappings.Add(StringTable.Default.Get(188942), StringTable.Default.Get(195628));
            Mappings.Add(StringTable.Default.Get(189056), StringTable.Default.Get(195688));
            Mappings.Add(StringTable.Default.Get(189150), StringTable.Default.Get(195738));
            Mappings.Add(StringTable.Default.Get(189312), StringTable.Default.Get(195822));
            Mappings.Add(StringTable.Default.Get(195916), StringTable.Default.Get(195952));
            // The last pair with different key and value ids, 195994 mapped to 196062.
            Mappings.Add(StringTable.Default.Get(195994), StringTable.Default.Get(196062));
            Mappings.Add(StringTable.Default.Get(196136), StringTable.Default.Get(196136));
            Mappings.Add(StringTable.Default.Get(196172), StringTable.Default.Get(196172));
            // This is the last addition, after which the instance holds all 108 pairs. A new pair
            // follows the same form: two StringTable.Default.Get calls, key first, placed after
            // the EnsureInitialized call.
            Mappings.Add(StringTable.Default.Get(196230), StringTable.Default.Get(196230));
        }
    }
}
