/*
 * Turns a color name into a Revit Autodesk.Revit.DB.Color and a display name by looking the name
 * up in a static table whose keys and values are both fetched by numeric id from
 * Melvemex.StringTable. The table is built once, during type initialization, so the string table
 * must be readable before this class is first used. The collection initializer adds entries one at
 * a time, so two ids that resolve to the same key would throw there, while several keys may share
 * one value. TryGetAdskColor is the only public path: it looks up the name, splits the stored
 * value into tokens, and parses the last three tokens as red, green and blue bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitColorSystem
{
	/// <summary>
	/// Provides utility method to create a Color object from color names that have already been set in RC setting
	/// </summary>
    public static class RevitColorUtility
    {
        /// <summary>
        /// Mapping from color names to Revit Color names and RGB values
        /// </summary>
        private static readonly Dictionary<string, string> ColorMapping = new Dictionary<string, string>
        {
            { Text(221544), Text(221564) },
            { Text(221598), Text(221618) },
            { Text(221652), Text(221672) },
            { Text(221706), Text(221726) },
            { Text(221760), Text(221780) },
            { Text(221814), Text(221834) },
            { Text(221868), Text(221888) },
            { Text(221922), Text(221942) },
            { Text(221976), Text(221996) },
            { Text(222030), Text(222050) },
            { Text(222084), Text(222104) },
            { Text(222138), Text(222158) },
            { Text(222192), Text(222212) },
            { Text(222246), Text(222266) },
            { Text(222300), Text(222320) },
            { Text(222354), Text(222374) },
            { Text(222408), Text(222428) },
            { Text(222462), Text(222482) },
            { Text(222516), Text(222536) },
            { Text(222570), Text(222590) },
            { Text(222624), Text(222644) },
            { Text(222678), Text(222698) },
            { Text(222732), Text(222752) },
            { Text(222786), Text(222806) },
            { Text(222840), Text(222860) },
            { Text(222894), Text(222914) },
            { Text(222948), Text(222968) },
            { Text(223002), Text(223022) },
            { Text(223056), Text(223076) },
            { Text(223110), Text(223130) },
            { Text(223164), Text(223184) },
            { Text(223218), Text(223238) },
            { Text(223272), Text(223292) },
            { Text(223326), Text(223346) },
            { Text(223380), Text(223400) },
            { Text(223434), Text(223454) },
            { Text(223488), Text(223508) },
            { Text(223542), Text(223562) },
            { Text(223596), Text(223616) },
            { Text(223650), Text(223670) },
            { Text(223704), Text(223724) },
            { Text(223758), Text(223778) },
            { Text(223812), Text(223832) },
            { Text(223866), Text(223886) },
            { Text(223920), Text(223940) },
            { Text(223974), Text(223994) },
            { Text(224028), Text(224048) },
            { Text(224082), Text(224102) },
            { Text(224136), Text(224156) },
            { Text(224190), Text(224210) },
            { Text(224244), Text(224264) },
            { Text(224298), Text(224318) },
            { Text(224352), Text(224372) },
            { Text(224406), Text(224426) },
            { Text(224460), Text(224480) },
            { Text(224514), Text(224534) },
            { Text(224568), Text(224588) },
            { Text(224622), Text(224642) },
            { Text(224676), Text(224696) },
            { Text(224730), Text(224750) },
            { Text(224784), Text(224804) },
            { Text(224838), Text(224858) },
            { Text(224892), Text(224912) },
            { Text(224946), Text(224966) },
            { Text(225000), Text(225020) },
            { Text(225054), Text(225074) },
            { Text(225108), Text(225128) },
            { Text(225162), Text(225182) },
            { Text(225216), Text(225236) },
            { Text(225270), Text(225290) },
            { Text(225324), Text(225344) },
            { Text(225378), Text(225398) },
            { Text(225432), Text(225452) },
            { Text(225486), Text(225506) },
            { Text(225540), Text(225560) },
            { Text(225594), Text(225614) },
            { Text(225648), Text(225668) },
            { Text(225702), Text(225722) },
            { Text(225756), Text(225776) },
            { Text(225810), Text(225830) },
            { Text(225864), Text(225884) },
            { Text(225918), Text(225938) },
            { Text(225972), Text(225992) },
            { Text(226026), Text(226046) },
            { Text(226080), Text(225992) },
            { Text(226100), Text(226120) },
            { Text(226154), Text(226174) },
            { Text(226208), Text(226228) },
            { Text(226262), Text(226282) },
            { Text(226316), Text(226336) },
            { Text(226370), Text(226390) },
            { Text(226424), Text(226444) },
            { Text(226478), Text(226498) },
            { Text(226532), Text(226552) },
            { Text(226586), Text(226606) },
            { Text(226640), Text(226660) },
            { Text(226694), Text(226714) },
            { Text(226748), Text(226768) },
            { Text(226802), Text(226822) },
            { Text(226856), Text(226876) },
            { Text(226910), Text(226930) },
            { Text(226964), Text(226984) },
            { Text(227018), Text(227038) },
            { Text(227072), Text(227092) },
            { Text(227126), Text(227146) },
            { Text(227180), Text(227200) },
            { Text(227234), Text(227254) },
            { Text(227288), Text(227308) },
            { Text(227342), Text(227362) },
            { Text(227396), Text(227416) },
            { Text(227450), Text(227470) },
            { Text(227504), Text(227524) },
            { Text(227558), Text(227578) },
            { Text(227612), Text(227632) },
            { Text(227666), Text(227686) },
            { Text(227720), Text(227740) },
            { Text(227774), Text(227794) },
            { Text(227828), Text(227848) },
            { Text(227882), Text(227902) },
            { Text(227936), Text(227956) },
            { Text(227990), Text(228010) },
            { Text(228044), Text(228064) },
            { Text(228098), Text(228118) },
            { Text(228152), Text(228172) },
            { Text(228206), Text(228226) },
            { Text(228260), Text(228280) },
            { Text(228314), Text(228334) },
            { Text(228368), Text(228388) },
            { Text(228422), Text(228442) },
            { Text(228476), Text(228496) },
            { Text(228530), Text(228550) },
            { Text(228584), Text(228604) },
            { Text(228638), Text(228658) },
            { Text(228692), Text(228712) },
            { Text(228746), Text(228766) },
            { Text(228800), Text(228820) },
            { Text(228854), Text(228874) },
            { Text(228908), Text(228928) },
            { Text(228962), Text(228982) },
            { Text(229016), Text(229036) },
            { Text(229070), Text(229090) },
            { Text(229124), Text(229144) },
            { Text(229178), Text(229198) },
            { Text(229232), Text(229252) },
            { Text(229286), Text(229306) },
            { Text(229340), Text(229360) },
            { Text(229394), Text(229414) },
            { Text(229448), Text(229468) },
            { Text(229502), Text(229522) },
            { Text(229556), Text(229576) },
            { Text(229610), Text(229630) },
            { Text(229664), Text(229684) },
            { Text(229718), Text(229738) },
            { Text(229772), Text(229792) },
            { Text(229826), Text(229846) },
            { Text(229880), Text(229900) },
            { Text(229934), Text(229954) },
            { Text(229988), Text(230008) },
            { Text(230042), Text(230062) },
            { Text(230096), Text(230116) },
            { Text(230150), Text(230170) },
            { Text(230204), Text(230224) },
            { Text(230258), Text(230278) },
            { Text(230312), Text(230332) },
            { Text(230366), Text(230386) },
            { Text(230420), Text(230440) },
            { Text(230474), Text(230494) },
            { Text(230528), Text(230548) },
            { Text(230582), Text(230602) },
            { Text(230636), Text(230656) },
            { Text(230690), Text(230710) },
            { Text(230744), Text(230764) },
            { Text(230798), Text(230818) },
            { Text(230852), Text(230872) },
            { Text(230906), Text(230926) },
            { Text(230960), Text(230980) },
            { Text(231014), Text(231034) },
            { Text(231068), Text(231088) },
            { Text(231122), Text(231142) },
            { Text(231176), Text(231196) },
            { Text(231230), Text(231250) },
            { Text(231284), Text(231304) },
            { Text(231338), Text(231358) },
            { Text(231392), Text(231412) },
            { Text(231446), Text(231466) },
            { Text(231500), Text(231520) },
            { Text(231554), Text(231574) },
            { Text(231608), Text(231628) },
            { Text(231662), Text(231682) },
            { Text(231716), Text(231736) },
            { Text(231770), Text(231790) },
            { Text(231824), Text(231844) },
            { Text(231878), Text(231898) },
            { Text(231932), Text(231952) },
            { Text(231986), Text(232006) },
            { Text(232040), Text(232060) },
            { Text(232094), Text(232114) },
            { Text(232148), Text(232168) },
            { Text(232202), Text(232222) },
            { Text(232256), Text(232276) },
            { Text(232310), Text(232330) },
            { Text(232364), Text(232384) },
            { Text(232418), Text(232438) },
            { Text(232472), Text(232492) },
            { Text(232526), Text(232546) },
            { Text(232580), Text(232600) },
            { Text(232634), Text(232654) },
            { Text(232688), Text(232708) },
            { Text(232742), Text(232762) },
            { Text(232796), Text(232816) },
            { Text(232850), Text(230494) },
            { Text(232870), Text(232890) },
            { Text(232924), Text(232944) },
        };

        /// <summary>
        /// Resolves a string id through the string table. The static initializer above calls it for
        /// every key and value, and TryGetAdskColor calls it for the name prefix, so all text in
        /// this class passes through here.
        /// </summary>
        private static string Text(int id)
        {
            // Nothing is cached here, and each call goes back to the string table; the mapping
            // calls it only once per id, when the type is initialized.
            return Melvemex.StringTable.Get(id);
        }

        /// <summary>
        /// Get Revit color name and Revit color for a color name from the mapping (contained in ColorMapping);
        /// the mapped value holds the color name and its RGB values
        /// </summary>
        public static bool TryGetAdskColor(string COLOR_NAME, out string OUT_adskColorName, out Autodesk.Revit.DB.Color OUT_adskColor) {
			// Both outputs are assigned before any check because C# requires out parameters to be
			// set on every path, so each false return leaves an empty name and a null color.
			OUT_adskColorName = string.Empty;
			OUT_adskColor = null;
			// All three guards must pass: the input is not null, empty or whitespace; the key
			// exists, using the dictionary's default comparer, so the match is exact and
			// case-sensitive; and the stored value is not blank. Short-circuit order keeps a null
			// input away from TryGetValue, which throws on a null key.
			if (!string.IsNullOrWhiteSpace(COLOR_NAME) && ColorMapping.TryGetValue(COLOR_NAME, out var value) && !string.IsNullOrWhiteSpace(value)) {
				// Spaces and hyphens both act as separators, so a value laid out as a word
				// followed by three numbers, for example "Name 12-34-56", splits into four tokens.
				// A hyphen or space inside that first word also splits, which changes the count
				// checked below.
				char[] separator = new char[2] { ' ', '-' };
				// RemoveEmptyEntries drops the empty strings that adjacent separators would
				// otherwise produce, so "Name  12 - 34 - 56" still yields exactly Name, 12, 34 and
				// 56.
				string[] array = value.Split(separator, StringSplitOptions.RemoveEmptyEntries);
				// Exactly four tokens are required. A first word with an internal space or hyphen,
				// or a missing or extra number, changes the count, and the method falls through to
				// return false with the defaults set above.
				if (array.Count() == 4) {
					// The display name is the caller's input with a fixed string from the table
					// prepended; the first token of the stored value is never used, only counted.
					OUT_adskColorName = Text(221528) + COLOR_NAME;
					// Tokens 1 to 3 become red, green and blue in that order, so with tokens Name,
					// 12, 34 and 56 the color is R=12, G=34, B=56. Convert.ToByte throws
					// FormatException for non-numeric text and OverflowException for numbers
					// outside 0 to 255. Neither exception is caught here, so such a value reaches
					// the caller as an exception instead of a false return.
					OUT_adskColor = new Autodesk.Revit.DB.Color(Convert.ToByte(array[1]), Convert.ToByte(array[2]), Convert.ToByte(array[3]));
					// True is returned only after both outputs hold parsed results, so callers can
					// use the color without a null check on this path.
					return true;
				}
			}
			// Reached for a blank input, an unknown key, a blank stored value, or a value that
			// does not split into exactly four tokens; the outputs keep the empty string and null
			// assigned at the top.
			return false;
		}
    }
}
