/*
 * Builds a fixed set of thirty-two Parameter definitions and exposes each one as a static readonly
 * field. The static constructor first calls ModuleInitializer.Startup.Run. It then creates every
 * Parameter from values looked up in StringTable.Entries by integer key, combined with integer
 * arguments and a ParameterGroup. The runtime runs that constructor once, before the first read of
 * any field, so reads made after it finishes find every field assigned. The fields are built
 * together: touching any one of them builds all thirty-two.
 */
using System;
using Parameter = RalroRen.ParameterDefinitions.Parameter;
using ParameterGroup = Melvemex.Revit.Utils.RevitDefinitions.ParameterGroup;

namespace RalroRen
{
    /// <summary>
    /// Being static, the class holds one shared set of definitions per application domain and
    /// cannot be instantiated, so these fields are the only way in.
    /// </summary>
    public static class SharedParameters
    {
        #region Members

        /// <summary>
        /// readonly means these references can be set only inside the static constructor. It fixes
        /// which Parameter object each field points to, but not whether that object's own state can
        /// change. The declaration order here matches the assignment order in the constructor.
        /// </summary>
        public static readonly Parameter
            AnalyticalElectrical1,
            IdentityData1,
            IdentityData2,
            IdentityData3,
            IdentityData4,
            AnalyticalElectrical2,
            IdentityData5,
            Geometry1,
            AnalyticalElectrical3,
            IdentityData6,
            IdentityData7,
            IdentityData8,
            Geometry2,
            AnalyticalElectrical4,
            AnalyticalElectrical5,
            AnalyticalElectrical6,
            Power,
            ElectricalLoads1,
            ElectricalLoads2,
            ElectricalLoads3,
            IdentityData9,
            Geometry3,
            Geometry4,
            Geometry5,
            Geometry6,
            Geometry7,
            Geometry8,
            IdentityData10,
            Geometry9,
            AnalyticalElectrical7,
            Length1,
            IdentityData11;

        #endregion

        /// <summary>
        /// Because the class declares an explicit static constructor, the runtime runs it once,
        /// just before the first access to any static member, and makes other threads that touch
        /// the type wait until it finishes. If any statement throws, for example new Guid rejecting
        /// a looked-up entry, the failure surfaces as a TypeInitializationException. Every later
        /// access to the type then fails the same way, so one bad entry makes all thirty-two fields
        /// unreachable.
        /// </summary>
        static SharedParameters()
        {
            // This runs before the first StringTable lookup, so whatever it prepares is in place
            // before any entry is read. Moving it below the assignments would let lookups run
            // first.
            ModuleInitializer.Startup.Run();

            // Every Parameter takes, in order: a table entry, a Guid built from a table entry, two
            // more table entries, an integer, a table entry, two integers and a ParameterGroup.
            // Here key 210152 supplies the fourth argument and 238010 the sixth. That pair recurs
            // in most calls below, so changing either entry changes many parameters at once.
            AnalyticalElectrical1 =
                new Parameter(
                    StringTable.Entries.Get(199488),
                    new Guid(StringTable.Entries.Get(237882)),
                    StringTable.Entries.Get(237958),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_AELECTRICAL);
            IdentityData1 =
                new Parameter(
                    StringTable.Entries.Get(238070),
                    new Guid(StringTable.Entries.Get(238110)),
                    StringTable.Entries.Get(238186),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_IDENTITY_DATA);
            // No two calls use the same Guid key. Copying a neighbour's Guid key into a new call
            // would make both fields build their Guid from the same entry.
            IdentityData2 =
                new Parameter(
                    StringTable.Entries.Get(238264),
                    new Guid(StringTable.Entries.Get(238294)),
                    StringTable.Entries.Get(238370),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_IDENTITY_DATA);
            IdentityData3 =
                new Parameter(
                    StringTable.Entries.Get(238438),
                    new Guid(StringTable.Entries.Get(238480)),
                    StringTable.Entries.Get(238556),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_IDENTITY_DATA);
            // The first key, 199502, lies outside the ascending run of keys that the surrounding
            // calls use. The name keys of AnalyticalElectrical1, IdentityData6, Power and
            // IdentityData10 are outside that run as well.
            IdentityData4 =
                new Parameter(
                    StringTable.Entries.Get(199502),
                    new Guid(StringTable.Entries.Get(238636)),
                    StringTable.Entries.Get(238712),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_IDENTITY_DATA);
            // AnalyticalElectrical2 and AnalyticalElectrical7 are the only calls that pass 0 and 0
            // as the seventh and eighth arguments instead of 1 and 1. In every call those two
            // integers are equal. Keys 238948 and 238966 are shared only with
            // AnalyticalElectrical6, which otherwise differs from this call just by passing 1, 1.
            AnalyticalElectrical2 =
                new Parameter(
                    StringTable.Entries.Get(238770),
                    new Guid(StringTable.Entries.Get(238802)),
                    StringTable.Entries.Get(238878),
                    StringTable.Entries.Get(238948),
                    -1,
                    StringTable.Entries.Get(238966),
                    0,
                    0,
                    ParameterGroup.PG_AELECTRICAL);
            // IdentityData5 is the only identity-data field with its own fourth and sixth keys,
            // 239186 and 239196. Every other IdentityData field uses 210152 and 238010.
            IdentityData5 =
                new Parameter(
                    StringTable.Entries.Get(239032),
                    new Guid(StringTable.Entries.Get(239052)),
                    StringTable.Entries.Get(239128),
                    StringTable.Entries.Get(239186),
                    -1,
                    StringTable.Entries.Get(239196),
                    1,
                    1,
                    ParameterGroup.PG_IDENTITY_DATA);
            // Geometry1, Geometry2 and Geometry9 share keys 239396 and 239412 in the fourth and
            // sixth places. Geometry3 to Geometry8 use 241782 and 241796 instead. The geometry
            // fields therefore form two sets, and each set changes together when its entries
            // change.
            Geometry1 =
                new Parameter(
                    StringTable.Entries.Get(239254),
                    new Guid(StringTable.Entries.Get(239268)),
                    StringTable.Entries.Get(239344),
                    StringTable.Entries.Get(239396),
                    -1,
                    StringTable.Entries.Get(239412),
                    1,
                    1,
                    ParameterGroup.PG_GEOMETRY);
            // AnalyticalElectrical1, 3 and 4 use the common 210152 and 238010 pair even though
            // their group is PG_AELECTRICAL. The group argument is therefore not determined by
            // those keys.
            AnalyticalElectrical3 =
                new Parameter(
                    StringTable.Entries.Get(239476),
                    new Guid(StringTable.Entries.Get(239500)),
                    StringTable.Entries.Get(239576),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_AELECTRICAL);
            IdentityData6 =
                new Parameter(
                    StringTable.Entries.Get(199522),
                    new Guid(StringTable.Entries.Get(239636)),
                    StringTable.Entries.Get(239712),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_IDENTITY_DATA);
            IdentityData7 =
                new Parameter(
                    StringTable.Entries.Get(239768),
                    new Guid(StringTable.Entries.Get(239792)),
                    StringTable.Entries.Get(239868),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_IDENTITY_DATA);
            IdentityData8 =
                new Parameter(
                    StringTable.Entries.Get(239930),
                    new Guid(StringTable.Entries.Get(239940)),
                    StringTable.Entries.Get(240016),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_IDENTITY_DATA);
            Geometry2 =
                new Parameter(
                    StringTable.Entries.Get(240064),
                    new Guid(StringTable.Entries.Get(240080)),
                    StringTable.Entries.Get(240156),
                    StringTable.Entries.Get(239396),
                    -1,
                    StringTable.Entries.Get(239412),
                    1,
                    1,
                    ParameterGroup.PG_GEOMETRY);
            AnalyticalElectrical4 =
                new Parameter(
                    StringTable.Entries.Get(240210),
                    new Guid(StringTable.Entries.Get(240236)),
                    StringTable.Entries.Get(240312),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_AELECTRICAL);
            // AnalyticalElectrical5 is the only call that uses keys 240528 and 240548 for the
            // fourth and sixth arguments.
            AnalyticalElectrical5 =
                new Parameter(
                    StringTable.Entries.Get(240374),
                    new Guid(StringTable.Entries.Get(240394)),
                    StringTable.Entries.Get(240470),
                    StringTable.Entries.Get(240528),
                    -1,
                    StringTable.Entries.Get(240548),
                    1,
                    1,
                    ParameterGroup.PG_AELECTRICAL);
            AnalyticalElectrical6 =
                new Parameter(
                    StringTable.Entries.Get(240616),
                    new Guid(StringTable.Entries.Get(240650)),
                    StringTable.Entries.Get(240726),
                    StringTable.Entries.Get(238948),
                    -1,
                    StringTable.Entries.Get(238966),
                    1,
                    1,
                    ParameterGroup.PG_AELECTRICAL);
            // Power is the one field whose name does not follow its group. It goes into
            // PG_ELECTRICAL_LOADS alongside ElectricalLoads1 to ElectricalLoads3. All four share
            // key 240922 as the fourth argument and keep the common 238010 as the sixth. Its name
            // key, 5326, lies far below the range the other calls use.
            Power =
                new Parameter(
                    StringTable.Entries.Get(5326),
                    new Guid(StringTable.Entries.Get(240794)),
                    StringTable.Entries.Get(240870),
                    StringTable.Entries.Get(240922),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_ELECTRICAL_LOADS);
            ElectricalLoads1 =
                new Parameter(
                    StringTable.Entries.Get(240976),
                    new Guid(StringTable.Entries.Get(240996)),
                    StringTable.Entries.Get(241072),
                    StringTable.Entries.Get(240922),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_ELECTRICAL_LOADS);
            ElectricalLoads2 =
                new Parameter(
                    StringTable.Entries.Get(241130),
                    new Guid(StringTable.Entries.Get(241150)),
                    StringTable.Entries.Get(241226),
                    StringTable.Entries.Get(240922),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_ELECTRICAL_LOADS);
            ElectricalLoads3 =
                new Parameter(
                    StringTable.Entries.Get(241284),
                    new Guid(StringTable.Entries.Get(241304)),
                    StringTable.Entries.Get(241380),
                    StringTable.Entries.Get(240922),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_ELECTRICAL_LOADS);
            IdentityData9 =
                new Parameter(
                    StringTable.Entries.Get(241438),
                    new Guid(StringTable.Entries.Get(241464)),
                    StringTable.Entries.Get(241540),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_IDENTITY_DATA);
            // Geometry3 through Geometry8 are six consecutive calls that are identical apart from
            // their first three keys. They differ only in the entries those keys select.
            Geometry3 =
                new Parameter(
                    StringTable.Entries.Get(241604),
                    new Guid(StringTable.Entries.Get(241636)),
                    StringTable.Entries.Get(241712),
                    StringTable.Entries.Get(241782),
                    -1,
                    StringTable.Entries.Get(241796),
                    1,
                    1,
                    ParameterGroup.PG_GEOMETRY);
            Geometry4 =
                new Parameter(
                    StringTable.Entries.Get(241858),
                    new Guid(StringTable.Entries.Get(241890)),
                    StringTable.Entries.Get(241966),
                    StringTable.Entries.Get(241782),
                    -1,
                    StringTable.Entries.Get(241796),
                    1,
                    1,
                    ParameterGroup.PG_GEOMETRY);
            Geometry5 =
                new Parameter(
                    StringTable.Entries.Get(242036),
                    new Guid(StringTable.Entries.Get(242068)),
                    StringTable.Entries.Get(242144),
                    StringTable.Entries.Get(241782),
                    -1,
                    StringTable.Entries.Get(241796),
                    1,
                    1,
                    ParameterGroup.PG_GEOMETRY);
            Geometry6 =
                new Parameter(
                    StringTable.Entries.Get(242214),
                    new Guid(StringTable.Entries.Get(242256)),
                    StringTable.Entries.Get(242332),
                    StringTable.Entries.Get(241782),
                    -1,
                    StringTable.Entries.Get(241796),
                    1,
                    1,
                    ParameterGroup.PG_GEOMETRY);
            Geometry7 =
                new Parameter(
                    StringTable.Entries.Get(242412),
                    new Guid(StringTable.Entries.Get(242454)),
                    StringTable.Entries.Get(242530),
                    StringTable.Entries.Get(241782),
                    -1,
                    StringTable.Entries.Get(241796),
                    1,
                    1,
                    ParameterGroup.PG_GEOMETRY);
            Geometry8 =
                new Parameter(
                    StringTable.Entries.Get(242610),
                    new Guid(StringTable.Entries.Get(242652)),
                    StringTable.Entries.Get(242728),
                    StringTable.Entries.Get(241782),
                    -1,
                    StringTable.Entries.Get(241796),
                    1,
                    1,
                    ParameterGroup.PG_GEOMETRY);
            // IdentityData10 takes its first argument from key 203038, outside the ascending run
            // that the surrounding calls use for their first three keys.
            IdentityData10 =
                new Parameter(
                    StringTable.Entries.Get(203038),
                    new Guid(StringTable.Entries.Get(242808)),
                    StringTable.Entries.Get(242884),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_IDENTITY_DATA);
            Geometry9 =
                new Parameter(
                    StringTable.Entries.Get(242934),
                    new Guid(StringTable.Entries.Get(242948)),
                    StringTable.Entries.Get(243024),
                    StringTable.Entries.Get(239396),
                    -1,
                    StringTable.Entries.Get(239412),
                    1,
                    1,
                    ParameterGroup.PG_GEOMETRY);
            // AnalyticalElectrical7 combines its 0, 0 integers with keys 243234 and 243248, which
            // appear nowhere else. The trailing integers are not tied to the fourth and sixth
            // keys, since AnalyticalElectrical6 shares AnalyticalElectrical2's keys but passes 1,
            // 1.
            AnalyticalElectrical7 =
                new Parameter(
                    StringTable.Entries.Get(243076),
                    new Guid(StringTable.Entries.Get(243098)),
                    StringTable.Entries.Get(243174),
                    StringTable.Entries.Get(243234),
                    -1,
                    StringTable.Entries.Get(243248),
                    0,
                    0,
                    ParameterGroup.PG_AELECTRICAL);
            // Length1 is the only call that passes 0 as the fifth argument, where every other call
            // passes -1. It is also the only one placed in PG_LENGTH. Its fourth and sixth keys
            // match the common 210152 and 238010 pair.
            Length1 =
                new Parameter(
                    StringTable.Entries.Get(243310),
                    new Guid(StringTable.Entries.Get(243348)),
                    StringTable.Entries.Get(243424),
                    StringTable.Entries.Get(210152),
                    0,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_LENGTH);
            // IdentityData11 is assigned last, matching its place at the end of the field list.
            // The assignments run in sequence, so an exception in an earlier call leaves this and
            // every later field unassigned. The failed type initialization already blocks callers
            // from reading them.
            IdentityData11 =
                new Parameter(
                    StringTable.Entries.Get(243500),
                    new Guid(StringTable.Entries.Get(243540)),
                    StringTable.Entries.Get(243616),
                    StringTable.Entries.Get(210152),
                    -1,
                    StringTable.Entries.Get(238010),
                    1,
                    1,
                    ParameterGroup.PG_IDENTITY_DATA);
        }
    }
}
