/*
 * Turns a numeric condition code into the current integer value of one player, guild or daily
 * counter held by the DataStorage singleton. getValueFromEnum first walks a long chain of explicit
 * codes; each one reads a single field from a single DataStorage object and returns -1 when that
 * object is null. A code not matched by the chain falls back to reflection. m_table_dict names the
 * DataStorage object, which is looked up with a "my_" prefix, and m_field_dict names the field on
 * that object, whose text is parsed as an int. The static constructor fills all three dictionaries
 * once, before any member of the class is first used. m_tips_table_dict holds comma-separated name
 * lists keyed by its own, smaller code range.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Stateless apart from the three static lookup tables; every member is static, so callers use it
/// as EnumConditionHelper.getValueFromEnum(code) and never create an instance.
/// </summary>
public class EnumConditionHelper
{
	/// <summary>
	/// Maps a condition code to the name of the DataStorage object that holds its value, without
	/// the "my_" prefix that getValueFromEnum adds before calling GetField. For example, 212 holds
	/// "guild_member_info", so the lookup asks for a DataStorage field called
	/// "my_guild_member_info". The reflection branch reads an entry only when the same code is also
	/// a key of m_field_dict. The field is public and assignable, so a replacement dictionary takes
	/// effect on the next fallback lookup.
	/// </summary>
	public static Dictionary<int, string> m_table_dict;

	/// <summary>
	/// Maps a small code range, 0 through 68, to comma-separated lists of data-holder names such as
	/// "my_tips_info_arr" or "dict_notice_config". Its keys are a separate numbering from the
	/// condition codes in the other two dictionaries, even though the small numbers overlap with
	/// them.
	/// </summary>
	public static Dictionary<int, string> m_tips_table_dict;

    /// <summary>
    /// Maps a condition code to the field name read from the object chosen by m_table_dict, so a
    /// code resolves only through the pair of entries taken together. The same name appears under
    /// several codes with different meanings. "gold" is stored under 1 and 3101–3106, and "level"
    /// under 113 (character_info) and 221 (guild_info). Its key set matches m_table_dict except for
    /// codes 2001–2405, which exist only there.
    /// </summary>
    public static Dictionary<int, string> m_field_dict;

    /// <summary>
    /// The runtime runs this type initializer once, before the first access to any static member.
    /// The dictionaries are therefore complete before getValueFromEnum can reach the reflection
    /// branch. Each dictionary is built in a local and assigned to its static field only once it is
    /// filled. Dictionary.Add throws ArgumentException on a repeated key; inside a static
    /// constructor that surfaces as a TypeInitializationException, and every later use of the class
    /// fails. Each key may appear at most once per dictionary.
    /// </summary>
    static EnumConditionHelper()
	{
		// Codes are grouped by range: 1–6 and 101–118 (character, statistic and challenge data),
		// 120–152 (statistic), 211–224 (guild), 301–443 (statistic), 1001–1114 (daily), 1201–1235
		// (daily purchases), 2001–2405 (assorted tables) and 3101–3106 (character gold).
		Dictionary<int, string> table_dict = new Dictionary<int, string>();
		// Codes 1 through 6 all resolve to character_info; m_field_dict pairs them with gold,
		// diamond and the other currency fields, in that order.
		table_dict.Add(1, "character_info");
		table_dict.Add(2, "character_info");
		table_dict.Add(3, "character_info");
		table_dict.Add(4, "character_info");
		table_dict.Add(5, "character_info");
		table_dict.Add(6, "character_info");
		// Codes 101–118 mostly use character_info. The entries for 107, 109, 112, 114 and 115
		// switch to character_statistic_info, and 116–118 to character_challenge_info. The
		// explicit branches in getValueFromEnum read those same objects, so a change here should
		// be matched there.
		table_dict.Add(101, "character_info");
		table_dict.Add(102, "character_info");
		table_dict.Add(103, "character_info");
		table_dict.Add(104, "character_info");
		table_dict.Add(105, "character_info");
		table_dict.Add(106, "character_info");
		// 107 points at the statistic table, not character_info. The explicit branch for 107 also
		// reads my_character_statistic_info.stage_progress, keeping both paths in agreement.
		table_dict.Add(107, "character_statistic_info");
		table_dict.Add(108, "character_info");
		table_dict.Add(109, "character_statistic_info");
		table_dict.Add(110, "character_info");
		table_dict.Add(111, "character_info");
		table_dict.Add(112, "character_statistic_info");
		table_dict.Add(113, "character_info");
		table_dict.Add(114, "character_statistic_info");
		table_dict.Add(115, "character_statistic_info");
		// 116, 117 and 118 are the only codes that use the challenge table (ladder_score,
		// ladder_level and rank in m_field_dict).
		table_dict.Add(116, "character_challenge_info");
		table_dict.Add(117, "character_challenge_info");
		table_dict.Add(118, "character_challenge_info");
		// There is no entry for 119, so code 119 misses every explicit branch and both ContainsKey
		// checks, and getValueFromEnum returns -1 for it.
		table_dict.Add(120, "character_statistic_info");
		table_dict.Add(121, "character_statistic_info");
		table_dict.Add(122, "character_statistic_info");
		table_dict.Add(123, "character_statistic_info");
		table_dict.Add(124, "character_statistic_info");
		table_dict.Add(125, "character_statistic_info");
		table_dict.Add(126, "character_statistic_info");
		table_dict.Add(127, "character_statistic_info");
		table_dict.Add(128, "character_statistic_info");
		table_dict.Add(129, "character_statistic_info");
		table_dict.Add(130, "character_statistic_info");
		table_dict.Add(131, "character_statistic_info");
		table_dict.Add(132, "character_statistic_info");
		// 141–152 run parallel to 121–132 on the same statistic table; the numbering steps from
		// skytower_progress_N to sky_progress_history_N in m_field_dict.
		table_dict.Add(141, "character_statistic_info");
		table_dict.Add(142, "character_statistic_info");
		table_dict.Add(143, "character_statistic_info");
		table_dict.Add(144, "character_statistic_info");
		table_dict.Add(145, "character_statistic_info");
		table_dict.Add(146, "character_statistic_info");
		table_dict.Add(147, "character_statistic_info");
		table_dict.Add(148, "character_statistic_info");
		table_dict.Add(149, "character_statistic_info");
		table_dict.Add(150, "character_statistic_info");
		table_dict.Add(151, "character_statistic_info");
		table_dict.Add(152, "character_statistic_info");
		// 211, 212, 214 and 215 have no explicit branch in getValueFromEnum, so their results come
		// only from the reflection fallback using these strings. Renaming an entry here changes
		// which DataStorage object is read for them. 213 and 216 use guild_member_daily_info and
		// guild_daily_info and are also served by explicit branches.
		table_dict.Add(211, "guild_member_info");
		table_dict.Add(212, "guild_member_info");
		table_dict.Add(213, "guild_member_daily_info");
		table_dict.Add(214, "guild_member_info");
		table_dict.Add(215, "guild_member_info");
		table_dict.Add(216, "guild_daily_info");
		// 221–224 share guild_info; m_field_dict pairs them with level, money, activity and
		// member_max.
		table_dict.Add(221, "guild_info");
		table_dict.Add(222, "guild_info");
		table_dict.Add(223, "guild_info");
		table_dict.Add(224, "guild_info");
		// Statistic codes 301–306 are followed by a gap at 307–309, so those three numbers return
		// -1; 310–319 continue on the same table.
		table_dict.Add(301, "character_statistic_info");
		table_dict.Add(302, "character_statistic_info");
		table_dict.Add(303, "character_statistic_info");
		table_dict.Add(304, "character_statistic_info");
		table_dict.Add(305, "character_statistic_info");
		table_dict.Add(306, "character_statistic_info");
		table_dict.Add(310, "character_statistic_info");
		table_dict.Add(311, "character_statistic_info");
		table_dict.Add(312, "character_statistic_info");
		table_dict.Add(313, "character_statistic_info");
		table_dict.Add(314, "character_statistic_info");
		table_dict.Add(315, "character_statistic_info");
		table_dict.Add(316, "character_statistic_info");
		table_dict.Add(317, "character_statistic_info");
		table_dict.Add(318, "character_statistic_info");
		table_dict.Add(319, "character_statistic_info");
		// 401–410 are a run of ten statistic counters whose field names differ only in the
		// trailing level number.
		table_dict.Add(401, "character_statistic_info");
		table_dict.Add(402, "character_statistic_info");
		table_dict.Add(403, "character_statistic_info");
		table_dict.Add(404, "character_statistic_info");
		table_dict.Add(405, "character_statistic_info");
		table_dict.Add(406, "character_statistic_info");
		table_dict.Add(407, "character_statistic_info");
		table_dict.Add(408, "character_statistic_info");
		table_dict.Add(409, "character_statistic_info");
		table_dict.Add(410, "character_statistic_info");
		// 421–429 continue without 430; 431–434 and 440–443 follow on the same statistic table.
		table_dict.Add(421, "character_statistic_info");
		table_dict.Add(422, "character_statistic_info");
		table_dict.Add(423, "character_statistic_info");
		table_dict.Add(424, "character_statistic_info");
		table_dict.Add(425, "character_statistic_info");
		table_dict.Add(426, "character_statistic_info");
		table_dict.Add(427, "character_statistic_info");
		table_dict.Add(428, "character_statistic_info");
		table_dict.Add(429, "character_statistic_info");
		table_dict.Add(431, "character_statistic_info");
		table_dict.Add(432, "character_statistic_info");
		table_dict.Add(433, "character_statistic_info");
		table_dict.Add(434, "character_statistic_info");
		table_dict.Add(440, "character_statistic_info");
		table_dict.Add(441, "character_statistic_info");
		table_dict.Add(442, "character_statistic_info");
		table_dict.Add(443, "character_statistic_info");
		// 1001–1114 all live on character_daily_info. The run has gaps, such as 1008, 1018–1019,
		// 1024–1030, 1036–1040 and 1056–1059, where no entry exists and the result is -1.
		table_dict.Add(1001, "character_daily_info");
		table_dict.Add(1002, "character_daily_info");
		table_dict.Add(1003, "character_daily_info");
		table_dict.Add(1004, "character_daily_info");
		table_dict.Add(1005, "character_daily_info");
		table_dict.Add(1006, "character_daily_info");
		table_dict.Add(1007, "character_daily_info");
		table_dict.Add(1009, "character_daily_info");
		table_dict.Add(1010, "character_daily_info");
		table_dict.Add(1011, "character_daily_info");
		table_dict.Add(1012, "character_daily_info");
		table_dict.Add(1013, "character_daily_info");
		table_dict.Add(1014, "character_daily_info");
		table_dict.Add(1015, "character_daily_info");
		table_dict.Add(1016, "character_daily_info");
		table_dict.Add(1017, "character_daily_info");
		table_dict.Add(1020, "character_daily_info");
		table_dict.Add(1021, "character_daily_info");
		table_dict.Add(1022, "character_daily_info");
		table_dict.Add(1023, "character_daily_info");
		table_dict.Add(1031, "character_daily_info");
		table_dict.Add(1032, "character_daily_info");
		table_dict.Add(1033, "character_daily_info");
		table_dict.Add(1034, "character_daily_info");
		table_dict.Add(1035, "character_daily_info");
		table_dict.Add(1041, "character_daily_info");
		table_dict.Add(1042, "character_daily_info");
		table_dict.Add(1043, "character_daily_info");
		table_dict.Add(1044, "character_daily_info");
		table_dict.Add(1051, "character_daily_info");
		table_dict.Add(1052, "character_daily_info");
		table_dict.Add(1053, "character_daily_info");
		table_dict.Add(1054, "character_daily_info");
		table_dict.Add(1055, "character_daily_info");
		table_dict.Add(1060, "character_daily_info");
		table_dict.Add(1061, "character_daily_info");
		table_dict.Add(1062, "character_daily_info");
		table_dict.Add(1063, "character_daily_info");
		table_dict.Add(1101, "character_daily_info");
		table_dict.Add(1102, "character_daily_info");
		table_dict.Add(1103, "character_daily_info");
		table_dict.Add(1104, "character_daily_info");
		table_dict.Add(1105, "character_daily_info");
		table_dict.Add(1106, "character_daily_info");
		table_dict.Add(1107, "character_daily_info");
		table_dict.Add(1108, "character_daily_info");
		table_dict.Add(1109, "character_daily_info");
		table_dict.Add(1110, "character_daily_info");
		table_dict.Add(1111, "character_daily_info");
		table_dict.Add(1112, "character_daily_info");
		table_dict.Add(1113, "character_daily_info");
		table_dict.Add(1114, "character_daily_info");
		// 1201–1235 use character_daily_buy_info and reuse many field names from the 1001 block.
		// 1201 and 1001 both read "skytower_farm_count", but from different objects, so they can
		// hold different values.
		table_dict.Add(1201, "character_daily_buy_info");
		table_dict.Add(1202, "character_daily_buy_info");
		table_dict.Add(1203, "character_daily_buy_info");
		table_dict.Add(1209, "character_daily_buy_info");
		table_dict.Add(1210, "character_daily_buy_info");
		table_dict.Add(1211, "character_daily_buy_info");
		table_dict.Add(1212, "character_daily_buy_info");
		table_dict.Add(1213, "character_daily_buy_info");
		table_dict.Add(1214, "character_daily_buy_info");
		table_dict.Add(1215, "character_daily_buy_info");
		table_dict.Add(1216, "character_daily_buy_info");
		table_dict.Add(1217, "character_daily_buy_info");
		table_dict.Add(1221, "character_daily_buy_info");
		table_dict.Add(1222, "character_daily_buy_info");
		table_dict.Add(1223, "character_daily_buy_info");
		table_dict.Add(1231, "character_daily_buy_info");
		table_dict.Add(1232, "character_daily_buy_info");
		table_dict.Add(1233, "character_daily_buy_info");
		table_dict.Add(1234, "character_daily_buy_info");
		table_dict.Add(1235, "character_daily_buy_info");
		// Codes 2001–2405 have table names here but no entries in m_field_dict. getValueFromEnum
		// requires both keys and has no explicit branch for them, so it returns -1 for every code
		// in this block.
		table_dict.Add(2001, "equipslot_info");
		table_dict.Add(2002, "pet_info");
		table_dict.Add(2003, "pet_info");
		table_dict.Add(2004, "pet_info");
		table_dict.Add(2005, "pet_info");
		table_dict.Add(2006, "pet_info");
		table_dict.Add(2007, "pet_info");
		table_dict.Add(2008, "pet_info");
		table_dict.Add(2009, "pet_info");
		table_dict.Add(2010, "pet_info");
		table_dict.Add(2011, "pet_info");
		// 2012 points at character_statistic_info even though it sits inside the pet_info run.
		table_dict.Add(2012, "character_statistic_info");
		table_dict.Add(2101, "item_info");
		table_dict.Add(2102, "item_info");
		table_dict.Add(2103, "item_info");
		table_dict.Add(2104, "item_info");
		table_dict.Add(2105, "item_info");
		table_dict.Add(2106, "item_info");
		table_dict.Add(2107, "item_info");
		table_dict.Add(2108, "item_info");
		table_dict.Add(2109, "item_info");
		table_dict.Add(2110, "item_info");
		// 2201–2301 each name a different table: character_info, rune_info, friends_info and
		// skill_info.
		table_dict.Add(2201, "character_info");
		table_dict.Add(2202, "rune_info");
		table_dict.Add(2203, "friends_info");
		table_dict.Add(2301, "skill_info");
		// 2401–2405 all name guild_chapter_info.
		table_dict.Add(2401, "guild_chapter_info");
		table_dict.Add(2402, "guild_chapter_info");
		table_dict.Add(2403, "guild_chapter_info");
		table_dict.Add(2404, "guild_chapter_info");
		table_dict.Add(2405, "guild_chapter_info");
		// 3101–3106 all use character_info. Together with their "gold" entries in m_field_dict,
		// they read the same value as code 1.
		table_dict.Add(3101, "character_info");
		table_dict.Add(3102, "character_info");
		table_dict.Add(3103, "character_info");
		table_dict.Add(3104, "character_info");
		table_dict.Add(3105, "character_info");
		table_dict.Add(3106, "character_info");
		// Publishing only the finished dictionary means the static field never refers to a partly
		// filled map.
		EnumConditionHelper.m_table_dict = table_dict;
		// Each value lists names separated by commas with no spaces; for example, key 1 holds
		// "my_mail_info_arr,my_tips_info_arr". Names beginning with "my_" follow the same prefix
		// that getValueFromEnum adds when it looks up DataStorage fields.
		Dictionary<int, string> tips_table_dict = new Dictionary<int, string>();
		// Keys 0 and 22 hold string.Empty. Splitting such a value on ',' with String.Split yields
		// one empty string, not an empty array.
		tips_table_dict.Add(0, string.Empty);
		tips_table_dict.Add(1, "my_mail_info_arr,my_tips_info_arr");
		tips_table_dict.Add(2, "dict_notice_config,my_tips_info_arr");
		tips_table_dict.Add(3, "dict_activity_config,my_tips_info_arr");
		tips_table_dict.Add(4, "my_character_daily_info");
		tips_table_dict.Add(5, "my_character_daily_info");
		// Key 6 has the longest list in this table, thirteen names; keys 7, 47 and 48 carry the
		// same six-name list.
		tips_table_dict.Add(6, "my_character_daily_info,my_task_info_arr,my_tips_info_arr,my_item_info_arr,my_pet_info_arr,my_friends_info_arr,my_guild_info_arr,my_character_info_other,my_character_info_level,my_character_info_stage,my_statistic_info_arr,my_skill_info_arr,my_equipslot_info_arr");
		tips_table_dict.Add(7, "my_character_daily_info,my_task_info_arr,my_tips_info_arr,my_character_info_other,my_character_info_level,my_character_info_stage");
		tips_table_dict.Add(8, "my_character_info_level,my_skill_info_arr,my_tips_info_arr");
		tips_table_dict.Add(9, "my_character_info_stage,my_skill_info_arr,my_tips_info_arr");
		tips_table_dict.Add(10, "my_character_info_stage,my_skill_info_arr,my_tips_info_arr");
		tips_table_dict.Add(11, "my_skill_info_arr,my_rune_info_arr,my_item_info_arr,my_tips_info_arr");
		tips_table_dict.Add(12, "my_character_info_stage,my_character_statistic_info,my_tips_info_arr");
		tips_table_dict.Add(13, "my_item_info_arr,my_pet_info_arr,my_tips_info_arr");
		tips_table_dict.Add(14, "my_item_info_arr,my_pet_info_arr,my_tips_info_arr");
		// 15 names a single holder, "my_pet_adventure_info_arr", which appears under no other key
		// in this table.
		tips_table_dict.Add(15, "my_pet_adventure_info_arr");
		tips_table_dict.Add(16, "my_item_info_arr,my_character_info_other,my_pet_info_arr,my_tips_info_arr");
		tips_table_dict.Add(17, "my_character_daily_info,my_character_info_other");
		tips_table_dict.Add(18, "my_character_daily_info,my_character_info_other");
		tips_table_dict.Add(19, "dict_friends_info_arr,my_tips_info_arr");
		tips_table_dict.Add(20, "dict_friends_info_arr,my_friends_gift_log_info_arr,my_tips_info_arr");
		tips_table_dict.Add(21, "my_tips_info_arr");
		tips_table_dict.Add(22, string.Empty);
		tips_table_dict.Add(23, "my_tips_info_arr");
		tips_table_dict.Add(24, "my_guild_received_application_info_arr,my_tips_info_arr");
		tips_table_dict.Add(25, "my_tips_info_arr");
		tips_table_dict.Add(26, "my_tips_info_arr");
		tips_table_dict.Add(27, "my_guild_request_info_arr,my_tips_info_arr");
		tips_table_dict.Add(28, "my_equipslot_info_arr,my_item_info_arr,my_tips_info_arr");
		tips_table_dict.Add(29, "my_item_info_arr");
		tips_table_dict.Add(30, "my_equipslot_info_arr,my_item_info_arr,my_tips_info_arr");
		tips_table_dict.Add(31, "my_equipslot_info_arr,my_tips_info_arr");
		tips_table_dict.Add(32, "my_equipslot_info_arr,my_character_info_level,my_tips_info_arr");
		tips_table_dict.Add(33, "my_character_info_other,my_character_info_level,my_character_statistic_info,my_equipslot_info_arr,my_pet_info_arr,my_item_info_arr,my_tips_info_arr");
		tips_table_dict.Add(34, "my_character_info_other,my_character_info_level,my_character_statistic_info,my_equipslot_info_arr,my_pet_info_arr,my_item_info_arr,my_tips_info_arr");
		tips_table_dict.Add(35, "my_tips_info_arr");
		tips_table_dict.Add(36, "my_tips_info_arr,my_character_info_level,my_pet_info_arr");
		tips_table_dict.Add(37, "my_character_info_level,my_equipslot_info_arr,my_tips_info_arr");
		// Several keys here, such as 38, list no "my_tips_info_arr" entry, unlike most
		// neighbouring keys.
		tips_table_dict.Add(38, "my_character_statistic_info");
		tips_table_dict.Add(39, "my_character_daily_info,my_task_info_arr");
		tips_table_dict.Add(40, "my_character_statistic_info,my_equipslot_info_arr,my_formation_info_arr");
		tips_table_dict.Add(41, "my_character_statistic_info,my_equipslot_info_arr,my_formation_info_arr");
		tips_table_dict.Add(42, "my_character_statistic_info,my_equipslot_info_arr,my_formation_info_arr");
		// 43 and 44 carry identical lists, as do 40–42 above and 58–68 below.
		tips_table_dict.Add(43, "my_character_statistic_info,my_equipslot_info_arr,my_character_info,my_story_info_arr,my_story_chapter_info_arr,my_tips_info_arr");
		tips_table_dict.Add(44, "my_character_statistic_info,my_equipslot_info_arr,my_character_info,my_story_info_arr,my_story_chapter_info_arr,my_tips_info_arr");
		tips_table_dict.Add(45, "my_guild_train_award_info_arr,my_tips_info_arr");
		tips_table_dict.Add(46, "my_character_statistic_info,my_task_info_arr,my_tips_info_arr,my_character_info_other,my_character_info_level,my_character_info_stage");
		tips_table_dict.Add(47, "my_character_daily_info,my_task_info_arr,my_tips_info_arr,my_character_info_other,my_character_info_level,my_character_info_stage");
		tips_table_dict.Add(48, "my_character_daily_info,my_task_info_arr,my_tips_info_arr,my_character_info_other,my_character_info_level,my_character_info_stage");
		tips_table_dict.Add(49, "my_character_daily_info,my_task_info_arr,my_tips_info_arr,my_guild_daily_info");
		tips_table_dict.Add(50, "my_character_daily_info,my_task_info_arr,my_tips_info_arr,my_character_statistic_info");
		tips_table_dict.Add(51, "my_task_info_arr,my_tips_info_arr");
		tips_table_dict.Add(52, "my_task_info_arr,my_tips_info_arr");
		tips_table_dict.Add(53, "my_guild_train_info_arr,my_tips_info_arr");
		tips_table_dict.Add(54, "my_guild_request_info_arr,my_tips_info_arr");
		tips_table_dict.Add(55, "my_guild_tech_info_arr,my_tips_info_arr,my_guild_info");
		tips_table_dict.Add(56, "my_tips_info_arr");
		tips_table_dict.Add(57, "my_character_daily_info,my_tips_info_arr,my_guild_daily_info");
		// Keys 58 through 68 all map to the same two names.
		tips_table_dict.Add(58, "my_character_info,my_tips_info_arr");
		tips_table_dict.Add(59, "my_character_info,my_tips_info_arr");
		tips_table_dict.Add(60, "my_character_info,my_tips_info_arr");
		tips_table_dict.Add(61, "my_character_info,my_tips_info_arr");
		tips_table_dict.Add(62, "my_character_info,my_tips_info_arr");
		tips_table_dict.Add(63, "my_character_info,my_tips_info_arr");
		tips_table_dict.Add(64, "my_character_info,my_tips_info_arr");
		tips_table_dict.Add(65, "my_character_info,my_tips_info_arr");
		tips_table_dict.Add(66, "my_character_info,my_tips_info_arr");
		tips_table_dict.Add(67, "my_character_info,my_tips_info_arr");
		tips_table_dict.Add(68, "my_character_info,my_tips_info_arr");
		// The assignment happens after the last Add, for the same reason as m_table_dict above.
		EnumConditionHelper.m_tips_table_dict = tips_table_dict;
		// GetField matches names exactly and case-sensitively. Every string in this dictionary
		// must match the public field name on the object picked by m_table_dict character for
		// character, spelling included, or the reflection lookup returns null and the result is
		// -1.
		Dictionary<int, string> field_dict = new Dictionary<int, string>();
		// 1–6 are the character currencies read from character_info, in the same order as the
		// explicit branches for codes 1–6.
		field_dict.Add(1, "gold");
		field_dict.Add(2, "diamond");
		field_dict.Add(3, "melting_money");
		field_dict.Add(4, "spread_money");
		field_dict.Add(5, "friend_money");
		field_dict.Add(6, "arena_money");
		// 101–106 and 108, 110, 111 and 113 are fields on character_info; the rest of the 101–118
		// block comes from the statistic or challenge tables.
		field_dict.Add(101, "exp");
		// 102 "raw_level" and 113 "level" are different fields on the same character_info object.
		field_dict.Add(102, "raw_level");
		field_dict.Add(103, "career");
		field_dict.Add(104, "profession");
		field_dict.Add(105, "reborn");
		field_dict.Add(106, "battle_power");
		// 107 reads stage_progress from the statistic object, while 108 "progress" comes from
		// character_info; the two codes are not interchangeable.
		field_dict.Add(107, "stage_progress");
		field_dict.Add(108, "progress");
		field_dict.Add(109, "demonspace_progress");
		field_dict.Add(110, "is_vip");
		field_dict.Add(111, "guild_id");
		// 112 reads "client_ver" from the statistic object, following the table chosen for 112 in
		// m_table_dict.
		field_dict.Add(112, "client_ver");
		field_dict.Add(113, "level");
		field_dict.Add(114, "best_battle_power");
		field_dict.Add(115, "best_battle_power_history");
		field_dict.Add(116, "ladder_score");
		field_dict.Add(117, "ladder_level");
		field_dict.Add(118, "rank");
		field_dict.Add(120, "skytower_last_stage");
		field_dict.Add(121, "skytower_progress_1");
		field_dict.Add(122, "skytower_progress_2");
		field_dict.Add(123, "skytower_progress_3");
		field_dict.Add(124, "skytower_progress_4");
		field_dict.Add(125, "skytower_progress_5");
		field_dict.Add(126, "skytower_progress_6");
		field_dict.Add(127, "skytower_progress_7");
		field_dict.Add(128, "skytower_progress_8");
		field_dict.Add(129, "skytower_progress_9");
		field_dict.Add(130, "skytower_progress_10");
		field_dict.Add(131, "skytower_progress_11");
		field_dict.Add(132, "skytower_progress_12");
		field_dict.Add(141, "sky_progress_history_1");
		field_dict.Add(142, "sky_progress_history_2");
		field_dict.Add(143, "sky_progress_history_3");
		field_dict.Add(144, "sky_progress_history_4");
		field_dict.Add(145, "sky_progress_history_5");
		field_dict.Add(146, "sky_progress_history_6");
		field_dict.Add(147, "sky_progress_history_7");
		field_dict.Add(148, "sky_progress_history_8");
		field_dict.Add(149, "sky_progress_history_9");
		field_dict.Add(150, "sky_progress_history_10");
		field_dict.Add(151, "sky_progress_history_11");
		field_dict.Add(152, "sky_progress_history_12");
		// "money" appears for 211 (guild_member_info) and 222 (guild_info). "activity" appears for
		// 212, 213 and 223 on three different objects, so the code, not the field name, decides
		// which value is returned.
		field_dict.Add(211, "money");
		field_dict.Add(212, "activity");
		field_dict.Add(213, "activity");
		field_dict.Add(214, "contribution_money");
		field_dict.Add(215, "contribution_total");
		field_dict.Add(216, "pray_progress");
		field_dict.Add(221, "level");
		field_dict.Add(222, "money");
		field_dict.Add(223, "activity");
		field_dict.Add(224, "member_max");
		// 301 through 319 are read from my_character_statistic_info by the explicit branches; the
		// names here match the ones read there.
		field_dict.Add(301, "bagslot_num");
		field_dict.Add(302, "quick_battle_count");
		field_dict.Add(303, "gold_exchange_count");
		field_dict.Add(304, "market_chest_count");
		field_dict.Add(305, "signin_days");
		field_dict.Add(306, "signin_once_days");
		// 310 "guild_training_count" is also used by 1011 and 1211, but each reads it from a
		// different object: statistic, daily and daily purchases.
		field_dict.Add(310, "guild_training_count");
		field_dict.Add(311, "guild_stage_count");
		field_dict.Add(312, "guild_battle_count");
		// 313 "guild_pray_count" on the statistic object differs from 1009 on the daily object and
		// 1209 on the daily purchase object.
		field_dict.Add(313, "guild_pray_count");
		field_dict.Add(314, "game_share_count");
		field_dict.Add(315, "guild_pet_segment_give_count");
		field_dict.Add(316, "diamond_gift_given_history");
		field_dict.Add(317, "best_arena_score_history");
		field_dict.Add(318, "guild_activity_history");
		field_dict.Add(319, "equipslot_level_history");
		// The ten jewel counters share a prefix and differ only by the final level number, which
		// runs in step with the code (401 → lv_1 … 410 → lv_10).
		field_dict.Add(401, "jewel_statistic_num_lv_1");
		field_dict.Add(402, "jewel_statistic_num_lv_2");
		field_dict.Add(403, "jewel_statistic_num_lv_3");
		field_dict.Add(404, "jewel_statistic_num_lv_4");
		field_dict.Add(405, "jewel_statistic_num_lv_5");
		field_dict.Add(406, "jewel_statistic_num_lv_6");
		field_dict.Add(407, "jewel_statistic_num_lv_7");
		field_dict.Add(408, "jewel_statistic_num_lv_8");
		field_dict.Add(409, "jewel_statistic_num_lv_9");
		field_dict.Add(410, "jewel_statistic_num_lv_10");
		// Codes 421–429 map to shop_diamond_pack_1_count through shop_diamond_pack_9_count in
		// order.
		field_dict.Add(421, "shop_diamond_pack_1_count");
		field_dict.Add(422, "shop_diamond_pack_2_count");
		field_dict.Add(423, "shop_diamond_pack_3_count");
		field_dict.Add(424, "shop_diamond_pack_4_count");
		field_dict.Add(425, "shop_diamond_pack_5_count");
		field_dict.Add(426, "shop_diamond_pack_6_count");
		field_dict.Add(427, "shop_diamond_pack_7_count");
		field_dict.Add(428, "shop_diamond_pack_8_count");
		field_dict.Add(429, "shop_diamond_pack_9_count");
		field_dict.Add(431, "shop_vip_count");
		field_dict.Add(432, "shop_diamond_count");
		field_dict.Add(433, "shop_grow_up_pack_1_count");
		field_dict.Add(434, "shop_rmb_count");
		// This name is used exactly as written here, and the explicit branch for 440 reads the
		// same field name.
		field_dict.Add(440, "noraml_farm_ticket_count");
		field_dict.Add(441, "guild_farm_ticket_count");
		field_dict.Add(442, "sky_tower_farm_ticket_count");
		field_dict.Add(443, "arena_ticket_count");
		// 1001–1114 are the daily counters on character_daily_info. Several names, such as
		// rob_count and arena_count, reappear in the 1201 block, where they are read from the
		// daily purchase object.
		field_dict.Add(1001, "skytower_farm_count");
		field_dict.Add(1002, "meltingshop_refresh_count");
		field_dict.Add(1003, "rob_count");
		field_dict.Add(1004, "normal_gift_send_count");
		field_dict.Add(1005, "diamond_gift_send_count");
		field_dict.Add(1006, "normal_gift_receive_count");
		field_dict.Add(1007, "diamond_gift_receive_count");
		field_dict.Add(1009, "guild_pray_count");
		field_dict.Add(1010, "guildshop_refresh_count");
		field_dict.Add(1011, "guild_training_count");
		field_dict.Add(1012, "guild_stage_count");
		// 1013–1015 and 1213–1215 use the same three names on different objects.
		field_dict.Add(1013, "demon_space_a_count");
		field_dict.Add(1014, "demon_space_b_count");
		field_dict.Add(1015, "demon_space_c_count");
		field_dict.Add(1016, "arena_count");
		field_dict.Add(1017, "market_count");
		field_dict.Add(1020, "spread_money_count");
		field_dict.Add(1021, "pet_adventure_count");
		field_dict.Add(1022, "quick_battle_count");
		field_dict.Add(1023, "farm_boss_count");
		field_dict.Add(1031, "gold_chest_one_count");
		field_dict.Add(1032, "gold_chest_ten_count");
		field_dict.Add(1033, "diamond_chest_one_count");
		field_dict.Add(1034, "diamond_chest_ten_count");
		// 1035 and 1235 both use "daily_gold_exchange" while other codes use "..._count" names, so
		// the field name has to be copied exactly rather than derived from the pattern.
		field_dict.Add(1035, "daily_gold_exchange");
		field_dict.Add(1041, "daily_normal_friend_be_helped");
		field_dict.Add(1042, "daily_diamond_friend_be_helped");
		field_dict.Add(1043, "daily_normal_friend_help");
		field_dict.Add(1044, "daily_diamond_friend_help");
		field_dict.Add(1051, "guild_donate_request_rare_1");
		field_dict.Add(1052, "guild_donate_request_rare_2");
		field_dict.Add(1053, "guild_donate_request_rare_3");
		field_dict.Add(1054, "guild_donate_request_rare_4");
		field_dict.Add(1055, "guild_donate_request_rare_5");
		// 1061 and 1101 both map to "signin_count" on character_daily_info, and both explicit
		// branches read that field, so the two codes always return the same value.
		field_dict.Add(1060, "signin_once_count");
		field_dict.Add(1061, "signin_count");
		field_dict.Add(1062, "market_chest_commit");
		field_dict.Add(1063, "battle_power_up_panel_off");
		// 1101–1114 continue the daily table with task counters; only 1101 reuses a field name
		// that also appears earlier in the 1001 block.
		field_dict.Add(1101, "signin_count");
		field_dict.Add(1102, "task_skytower_fight_count");
		field_dict.Add(1103, "task_pet_adventure_count");
		field_dict.Add(1104, "task_arena_fight_count");
		field_dict.Add(1105, "task_melting_count");
		field_dict.Add(1106, "task_meltingshop_count");
		field_dict.Add(1107, "task_equip_upgrade_count");
		field_dict.Add(1108, "task_stage_farm_count");
		field_dict.Add(1109, "task_demon_space_count");
		field_dict.Add(1110, "task_quick_battle_count");
		field_dict.Add(1111, "task_send_gift_count");
		field_dict.Add(1112, "task_rob_count");
		field_dict.Add(1113, "task_point_count");
		field_dict.Add(1114, "task_ladder_score");
		// 1201 onward mirrors part of the 1001 block on the daily purchase object; codes such as
		// 1204–1208 and 1218–1220 have no entry and return -1.
		field_dict.Add(1201, "skytower_farm_count");
		field_dict.Add(1202, "meltingshop_refresh_count");
		field_dict.Add(1203, "rob_count");
		field_dict.Add(1209, "guild_pray_count");
		field_dict.Add(1210, "guildshop_refresh_count");
		field_dict.Add(1211, "guild_training_count");
		field_dict.Add(1212, "guild_stage_count");
		field_dict.Add(1213, "demon_space_a_count");
		field_dict.Add(1214, "demon_space_b_count");
		field_dict.Add(1215, "demon_space_c_count");
		field_dict.Add(1216, "arena_count");
		field_dict.Add(1217, "market_count");
		field_dict.Add(1221, "pet_adventure_count");
		field_dict.Add(1222, "quick_battle_count");
		field_dict.Add(1223, "farm_boss_count");
		field_dict.Add(1231, "gold_chest_one_count");
		field_dict.Add(1232, "gold_chest_ten_count");
		field_dict.Add(1233, "diamond_chest_one_count");
		field_dict.Add(1234, "diamond_chest_ten_count");
		field_dict.Add(1235, "daily_gold_exchange");
		// 3101–3106 and code 1 all name "gold" on character_info, so seven codes resolve to one
		// value.
		field_dict.Add(3101, "gold");
		field_dict.Add(3102, "gold");
		field_dict.Add(3103, "gold");
		field_dict.Add(3104, "gold");
		field_dict.Add(3105, "gold");
		field_dict.Add(3106, "gold");
		// After this assignment all three static dictionaries are in place for the rest of the
		// program's lifetime unless other code reassigns them.
		EnumConditionHelper.m_field_dict = field_dict;
	}

	/// <summary>
	/// Returns the current int value behind a condition code, or -1 when the code is unknown or the
	/// DataStorage object holding it is null. Known codes are matched by a chain of equality tests,
	/// checked in ascending order, and the first match returns. Any other code is resolved through
	/// the dictionaries by reflection. Because -1 is also the "not available" result, callers
	/// cannot tell a stored value of -1 apart from missing data. For example, code 2 with character
	/// data loaded returns its diamond field; with no character data loaded it returns -1.
	/// </summary>
	public static int getValueFromEnum(int condition_enum)
	{
		// Each explicit branch has the same shape: test one DataStorage object for null, then
		// return one of its fields. Each branch compiles only because the field it reads converts
		// implicitly to int.
		if (condition_enum == 1)
		{
			// DataStorage.Instance is read twice per branch, once for the null test and once for
			// the value. If the object were replaced between the two reads, the value would come
			// from the newer object.
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.gold;
			}
			// -1 here marks missing character data and matches the result for an unknown code.
			return -1;
		}
		else if (condition_enum == 2)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.diamond;
			}
			return -1;
		}
		else if (condition_enum == 3)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.melting_money;
			}
			return -1;
		}
		else if (condition_enum == 4)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.spread_money;
			}
			return -1;
		}
		else if (condition_enum == 5)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.friend_money;
			}
			return -1;
		}
		else if (condition_enum == 6)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.arena_money;
			}
			return -1;
		}
		else if (condition_enum == 101)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.exp;
			}
			return -1;
		}
		else if (condition_enum == 102)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.raw_level;
			}
			return -1;
		}
		else if (condition_enum == 103)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.career;
			}
			return -1;
		}
		else if (condition_enum == 104)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.profession;
			}
			return -1;
		}
		else if (condition_enum == 105)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.reborn;
			}
			return -1;
		}
		else if (condition_enum == 106)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.battle_power;
			}
			return -1;
		}
		else if (condition_enum == 107)
		{
			// 107 reads the statistic object, not character_info, matching the table named for 107
			// in m_table_dict. With no statistic data loaded it returns -1 even when character
			// data exists.
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.stage_progress;
			}
			return -1;
		}
		else if (condition_enum == 108)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.progress;
			}
			return -1;
		}
		else if (condition_enum == 109)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.demonspace_progress;
			}
			return -1;
		}
		else if (condition_enum == 110)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				// is_vip is returned through the same int path as the counters, so callers compare
				// it numerically like any other condition value.
				return DataStorage.Instance.my_character_info.is_vip;
			}
			return -1;
		}
		else if (condition_enum == 111)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.guild_id;
			}
			return -1;
		}
		else if (condition_enum == 112)
		{
			// 112 reads client_ver from the statistic object, in line with its m_table_dict entry.
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.client_ver;
			}
			return -1;
		}
		else if (condition_enum == 113)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.level;
			}
			return -1;
		}
		else if (condition_enum == 114)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.best_battle_power;
			}
			return -1;
		}
		else if (condition_enum == 115)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.best_battle_power_history;
			}
			return -1;
		}
		else if (condition_enum == 116)
		{
			// 116–118 depend only on my_character_challenge_info; character or statistic data
			// being loaded does not affect them.
			if (DataStorage.Instance.my_character_challenge_info != null)
			{
				return DataStorage.Instance.my_character_challenge_info.ladder_score;
			}
			return -1;
		}
		else if (condition_enum == 117)
		{
			if (DataStorage.Instance.my_character_challenge_info != null)
			{
				return DataStorage.Instance.my_character_challenge_info.ladder_level;
			}
			return -1;
		}
		else if (condition_enum == 118)
		{
			if (DataStorage.Instance.my_character_challenge_info != null)
			{
				return DataStorage.Instance.my_character_challenge_info.rank;
			}
			return -1;
		}
		else if (condition_enum == 120)
		{
			// 120–132 read the statistic object; each skytower_progress_N branch differs only in
			// the field read.
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_last_stage;
			}
			return -1;
		}
		else if (condition_enum == 121)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_progress_1;
			}
			return -1;
		}
		else if (condition_enum == 122)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_progress_2;
			}
			return -1;
		}
		else if (condition_enum == 123)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_progress_3;
			}
			return -1;
		}
		else if (condition_enum == 124)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_progress_4;
			}
			return -1;
		}
		else if (condition_enum == 125)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_progress_5;
			}
			return -1;
		}
		else if (condition_enum == 126)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_progress_6;
			}
			return -1;
		}
		else if (condition_enum == 127)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_progress_7;
			}
			return -1;
		}
		else if (condition_enum == 128)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_progress_8;
			}
			return -1;
		}
		else if (condition_enum == 129)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_progress_9;
			}
			return -1;
		}
		else if (condition_enum == 130)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_progress_10;
			}
			return -1;
		}
		else if (condition_enum == 131)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_progress_11;
			}
			return -1;
		}
		else if (condition_enum == 132)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.skytower_progress_12;
			}
			return -1;
		}
		else if (condition_enum == 141)
		{
			// 141–152 read the matching sky_progress_history_N fields, twelve branches that mirror
			// 121–132.
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_progress_history_1;
			}
			return -1;
		}
		else if (condition_enum == 142)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_progress_history_2;
			}
			return -1;
		}
		else if (condition_enum == 143)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_progress_history_3;
			}
			return -1;
		}
		else if (condition_enum == 144)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_progress_history_4;
			}
			return -1;
		}
		else if (condition_enum == 145)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_progress_history_5;
			}
			return -1;
		}
		else if (condition_enum == 146)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_progress_history_6;
			}
			return -1;
		}
		else if (condition_enum == 147)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_progress_history_7;
			}
			return -1;
		}
		else if (condition_enum == 148)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_progress_history_8;
			}
			return -1;
		}
		else if (condition_enum == 149)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_progress_history_9;
			}
			return -1;
		}
		else if (condition_enum == 150)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_progress_history_10;
			}
			return -1;
		}
		else if (condition_enum == 151)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_progress_history_11;
			}
			return -1;
		}
		else if (condition_enum == 152)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_progress_history_12;
			}
			return -1;
		}
		else if (condition_enum == 213)
		{
			// 213 is the first guild code with an explicit branch. 211 and 212 skip the whole
			// chain and are answered by the reflection fallback at the end.
			if (DataStorage.Instance.my_guild_member_daily_info != null)
			{
				return DataStorage.Instance.my_guild_member_daily_info.activity;
			}
			return -1;
		}
		else if (condition_enum == 216)
		{
			// 216 reads pray_progress from the guild daily object; 214 and 215, which fall between
			// 213 and 216, are left to the fallback.
			if (DataStorage.Instance.my_guild_daily_info != null)
			{
				return DataStorage.Instance.my_guild_daily_info.pray_progress;
			}
			return -1;
		}
		else if (condition_enum == 221)
		{
			// 221–224 share the guild_info object, so all four return -1 together when it is null,
			// for example when no guild data is loaded.
			if (DataStorage.Instance.my_guild_info != null)
			{
				return DataStorage.Instance.my_guild_info.level;
			}
			return -1;
		}
		else if (condition_enum == 222)
		{
			if (DataStorage.Instance.my_guild_info != null)
			{
				return DataStorage.Instance.my_guild_info.money;
			}
			return -1;
		}
		else if (condition_enum == 223)
		{
			if (DataStorage.Instance.my_guild_info != null)
			{
				return DataStorage.Instance.my_guild_info.activity;
			}
			return -1;
		}
		else if (condition_enum == 224)
		{
			if (DataStorage.Instance.my_guild_info != null)
			{
				return DataStorage.Instance.my_guild_info.member_max;
			}
			return -1;
		}
		else if (condition_enum == 301)
		{
			// 301–443 all read my_character_statistic_info, so they all return -1 while that
			// object is null.
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.bagslot_num;
			}
			return -1;
		}
		else if (condition_enum == 302)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.quick_battle_count;
			}
			return -1;
		}
		else if (condition_enum == 303)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.gold_exchange_count;
			}
			return -1;
		}
		else if (condition_enum == 304)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.market_chest_count;
			}
			return -1;
		}
		else if (condition_enum == 305)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.signin_days;
			}
			return -1;
		}
		else if (condition_enum == 306)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.signin_once_days;
			}
			return -1;
		}
		else if (condition_enum == 310)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.guild_training_count;
			}
			return -1;
		}
		else if (condition_enum == 311)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.guild_stage_count;
			}
			return -1;
		}
		else if (condition_enum == 312)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.guild_battle_count;
			}
			return -1;
		}
		else if (condition_enum == 313)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.guild_pray_count;
			}
			return -1;
		}
		else if (condition_enum == 314)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.game_share_count;
			}
			return -1;
		}
		else if (condition_enum == 315)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.guild_pet_segment_give_count;
			}
			return -1;
		}
		else if (condition_enum == 316)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.diamond_gift_given_history;
			}
			return -1;
		}
		else if (condition_enum == 317)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.best_arena_score_history;
			}
			return -1;
		}
		else if (condition_enum == 318)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.guild_activity_history;
			}
			return -1;
		}
		else if (condition_enum == 319)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.equipslot_level_history;
			}
			return -1;
		}
		else if (condition_enum == 401)
		{
			// The ten jewel branches differ only in the level suffix of the field read.
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.jewel_statistic_num_lv_1;
			}
			return -1;
		}
		else if (condition_enum == 402)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.jewel_statistic_num_lv_2;
			}
			return -1;
		}
		else if (condition_enum == 403)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.jewel_statistic_num_lv_3;
			}
			return -1;
		}
		else if (condition_enum == 404)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.jewel_statistic_num_lv_4;
			}
			return -1;
		}
		else if (condition_enum == 405)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.jewel_statistic_num_lv_5;
			}
			return -1;
		}
		else if (condition_enum == 406)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.jewel_statistic_num_lv_6;
			}
			return -1;
		}
		else if (condition_enum == 407)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.jewel_statistic_num_lv_7;
			}
			return -1;
		}
		else if (condition_enum == 408)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.jewel_statistic_num_lv_8;
			}
			return -1;
		}
		else if (condition_enum == 409)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.jewel_statistic_num_lv_9;
			}
			return -1;
		}
		else if (condition_enum == 410)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.jewel_statistic_num_lv_10;
			}
			return -1;
		}
		else if (condition_enum == 421)
		{
			// 421–429 read shop_diamond_pack_N_count with N = code − 420.
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_1_count;
			}
			return -1;
		}
		else if (condition_enum == 422)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_2_count;
			}
			return -1;
		}
		else if (condition_enum == 423)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_3_count;
			}
			return -1;
		}
		else if (condition_enum == 424)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_4_count;
			}
			return -1;
		}
		else if (condition_enum == 425)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_5_count;
			}
			return -1;
		}
		else if (condition_enum == 426)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_6_count;
			}
			return -1;
		}
		else if (condition_enum == 427)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_7_count;
			}
			return -1;
		}
		else if (condition_enum == 428)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_8_count;
			}
			return -1;
		}
		else if (condition_enum == 429)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_diamond_pack_9_count;
			}
			return -1;
		}
		else if (condition_enum == 431)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_vip_count;
			}
			return -1;
		}
		else if (condition_enum == 432)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_diamond_count;
			}
			return -1;
		}
		else if (condition_enum == 433)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_grow_up_pack_1_count;
			}
			return -1;
		}
		else if (condition_enum == 434)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.shop_rmb_count;
			}
			return -1;
		}
		else if (condition_enum == 440)
		{
			// 440 reads the field spelled exactly as in m_field_dict.
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.noraml_farm_ticket_count;
			}
			return -1;
		}
		else if (condition_enum == 441)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.guild_farm_ticket_count;
			}
			return -1;
		}
		else if (condition_enum == 442)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.sky_tower_farm_ticket_count;
			}
			return -1;
		}
		else if (condition_enum == 443)
		{
			if (DataStorage.Instance.my_character_statistic_info != null)
			{
				return DataStorage.Instance.my_character_statistic_info.arena_ticket_count;
			}
			return -1;
		}
		else if (condition_enum == 1001)
		{
			// 1001–1114 read my_character_daily_info, so every daily code returns -1 until that
			// object exists.
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.skytower_farm_count;
			}
			return -1;
		}
		else if (condition_enum == 1002)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.meltingshop_refresh_count;
			}
			return -1;
		}
		else if (condition_enum == 1003)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.rob_count;
			}
			return -1;
		}
		else if (condition_enum == 1004)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.normal_gift_send_count;
			}
			return -1;
		}
		else if (condition_enum == 1005)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.diamond_gift_send_count;
			}
			return -1;
		}
		else if (condition_enum == 1006)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.normal_gift_receive_count;
			}
			return -1;
		}
		else if (condition_enum == 1007)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.diamond_gift_receive_count;
			}
			return -1;
		}
		else if (condition_enum == 1009)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				// 1009 reads guild_pray_count from the daily object, a different value from 313
				// (statistic) and 1209 (daily purchases).
				return DataStorage.Instance.my_character_daily_info.guild_pray_count;
			}
			return -1;
		}
		else if (condition_enum == 1010)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.guildshop_refresh_count;
			}
			return -1;
		}
		else if (condition_enum == 1011)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.guild_training_count;
			}
			return -1;
		}
		else if (condition_enum == 1012)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.guild_stage_count;
			}
			return -1;
		}
		else if (condition_enum == 1013)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.demon_space_a_count;
			}
			return -1;
		}
		else if (condition_enum == 1014)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.demon_space_b_count;
			}
			return -1;
		}
		else if (condition_enum == 1015)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.demon_space_c_count;
			}
			return -1;
		}
		else if (condition_enum == 1016)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.arena_count;
			}
			return -1;
		}
		else if (condition_enum == 1017)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.market_count;
			}
			return -1;
		}
		else if (condition_enum == 1020)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.spread_money_count;
			}
			return -1;
		}
		else if (condition_enum == 1021)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.pet_adventure_count;
			}
			return -1;
		}
		else if (condition_enum == 1022)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.quick_battle_count;
			}
			return -1;
		}
		else if (condition_enum == 1023)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.farm_boss_count;
			}
			return -1;
		}
		else if (condition_enum == 1031)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.gold_chest_one_count;
			}
			return -1;
		}
		else if (condition_enum == 1032)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.gold_chest_ten_count;
			}
			return -1;
		}
		else if (condition_enum == 1033)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.diamond_chest_one_count;
			}
			return -1;
		}
		else if (condition_enum == 1034)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.diamond_chest_ten_count;
			}
			return -1;
		}
		else if (condition_enum == 1035)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.daily_gold_exchange;
			}
			return -1;
		}
		else if (condition_enum == 1041)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.daily_normal_friend_be_helped;
			}
			return -1;
		}
		else if (condition_enum == 1042)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.daily_diamond_friend_be_helped;
			}
			return -1;
		}
		else if (condition_enum == 1043)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.daily_normal_friend_help;
			}
			return -1;
		}
		else if (condition_enum == 1044)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.daily_diamond_friend_help;
			}
			return -1;
		}
		else if (condition_enum == 1051)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.guild_donate_request_rare_1;
			}
			return -1;
		}
		else if (condition_enum == 1052)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.guild_donate_request_rare_2;
			}
			return -1;
		}
		else if (condition_enum == 1053)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.guild_donate_request_rare_3;
			}
			return -1;
		}
		else if (condition_enum == 1054)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.guild_donate_request_rare_4;
			}
			return -1;
		}
		else if (condition_enum == 1055)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.guild_donate_request_rare_5;
			}
			return -1;
		}
		else if (condition_enum == 1060)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.signin_once_count;
			}
			return -1;
		}
		else if (condition_enum == 1061)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				// 1061 and 1101 return the same field of the same object.
				return DataStorage.Instance.my_character_daily_info.signin_count;
			}
			return -1;
		}
		else if (condition_enum == 1062)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.market_chest_commit;
			}
			return -1;
		}
		else if (condition_enum == 1063)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.battle_power_up_panel_off;
			}
			return -1;
		}
		else if (condition_enum == 1101)
		{
			// Same field and object as the 1061 branch, so both codes always agree.
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.signin_count;
			}
			return -1;
		}
		else if (condition_enum == 1102)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_skytower_fight_count;
			}
			return -1;
		}
		else if (condition_enum == 1103)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_pet_adventure_count;
			}
			return -1;
		}
		else if (condition_enum == 1104)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_arena_fight_count;
			}
			return -1;
		}
		else if (condition_enum == 1105)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_melting_count;
			}
			return -1;
		}
		else if (condition_enum == 1106)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_meltingshop_count;
			}
			return -1;
		}
		else if (condition_enum == 1107)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_equip_upgrade_count;
			}
			return -1;
		}
		else if (condition_enum == 1108)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_stage_farm_count;
			}
			return -1;
		}
		else if (condition_enum == 1109)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_demon_space_count;
			}
			return -1;
		}
		else if (condition_enum == 1110)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_quick_battle_count;
			}
			return -1;
		}
		else if (condition_enum == 1111)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_send_gift_count;
			}
			return -1;
		}
		else if (condition_enum == 1112)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_rob_count;
			}
			return -1;
		}
		else if (condition_enum == 1113)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_point_count;
			}
			return -1;
		}
		else if (condition_enum == 1114)
		{
			if (DataStorage.Instance.my_character_daily_info != null)
			{
				return DataStorage.Instance.my_character_daily_info.task_ladder_score;
			}
			return -1;
		}
		else if (condition_enum == 1201)
		{
			// 1201–1235 read my_character_daily_buy_info, which is separate from the daily object
			// even where the field names match.
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.skytower_farm_count;
			}
			return -1;
		}
		else if (condition_enum == 1202)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.meltingshop_refresh_count;
			}
			return -1;
		}
		else if (condition_enum == 1203)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.rob_count;
			}
			return -1;
		}
		else if (condition_enum == 1209)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.guild_pray_count;
			}
			return -1;
		}
		else if (condition_enum == 1210)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.guildshop_refresh_count;
			}
			return -1;
		}
		else if (condition_enum == 1211)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.guild_training_count;
			}
			return -1;
		}
		else if (condition_enum == 1212)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.guild_stage_count;
			}
			return -1;
		}
		else if (condition_enum == 1213)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.demon_space_a_count;
			}
			return -1;
		}
		else if (condition_enum == 1214)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.demon_space_b_count;
			}
			return -1;
		}
		else if (condition_enum == 1215)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.demon_space_c_count;
			}
			return -1;
		}
		else if (condition_enum == 1216)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.arena_count;
			}
			return -1;
		}
		else if (condition_enum == 1217)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.market_count;
			}
			return -1;
		}
		else if (condition_enum == 1221)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.pet_adventure_count;
			}
			return -1;
		}
		else if (condition_enum == 1222)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.quick_battle_count;
			}
			return -1;
		}
		else if (condition_enum == 1223)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.farm_boss_count;
			}
			return -1;
		}
		else if (condition_enum == 1231)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.gold_chest_one_count;
			}
			return -1;
		}
		else if (condition_enum == 1232)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.gold_chest_ten_count;
			}
			return -1;
		}
		else if (condition_enum == 1233)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.diamond_chest_one_count;
			}
			return -1;
		}
		else if (condition_enum == 1234)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.diamond_chest_ten_count;
			}
			return -1;
		}
		else if (condition_enum == 1235)
		{
			if (DataStorage.Instance.my_character_daily_buy_info != null)
			{
				return DataStorage.Instance.my_character_daily_buy_info.daily_gold_exchange;
			}
			return -1;
		}
		else if (condition_enum == 3101)
		{
			// 3101 through 3106 each repeat the code 1 branch: character gold, or -1 without
			// character data.
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.gold;
			}
			return -1;
		}
		else if (condition_enum == 3102)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.gold;
			}
			return -1;
		}
		else if (condition_enum == 3103)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.gold;
			}
			return -1;
		}
		else if (condition_enum == 3104)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.gold;
			}
			return -1;
		}
		else if (condition_enum == 3105)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.gold;
			}
			return -1;
		}
		else if (condition_enum == 3106)
		{
			if (DataStorage.Instance.my_character_info != null)
			{
				return DataStorage.Instance.my_character_info.gold;
			}
			return -1;
		}
		else if (EnumConditionHelper.m_table_dict.ContainsKey(condition_enum) && EnumConditionHelper.m_field_dict.ContainsKey(condition_enum))
		{
			// Reached only for codes no explicit branch matched that are keys of both
			// dictionaries; of the entries defined here, that is 211, 212, 214 and 215. Codes
			// 2001–2405 fail the second ContainsKey test and fall to the final else. For 211 the
			// name built is "my_guild_member_info". Type.GetField(string) finds only public fields
			// and returns null when none matches.
			FieldInfo tableField = DataStorage.Instance.GetType().GetField("my_" + EnumConditionHelper.m_table_dict[condition_enum]);
			// A null FieldInfo means DataStorage has no public field with that name; the method
			// then returns -1 from the shared fallback below.
			if (tableField != null)
			{
				// GetValue on the singleton yields the current holder object, for example the
				// guild member record for 211. When that field holds null, as when no guild data
				// is loaded, the result is -1.
				object conditionTables = tableField.GetValue(DataStorage.Instance);
				if (conditionTables != null)
				{
					// The second lookup is made on the runtime type of the holder object, so it
					// finds public fields declared on that object's actual class. For 211 it asks
					// for "money".
					FieldInfo valueField = conditionTables.GetType().GetField(EnumConditionHelper.m_field_dict[condition_enum]);
					if (valueField != null)
					{
						// Starts at -1 so the sentinel is in place before parsing.
						int num = -1;
						// The field value is converted to text and parsed, so any type whose
						// ToString is an integer works. For example, an int of 350 prints "350"
						// and returns 350. int.TryParse sets num to 0 when the text is not an
						// integer, as with "True" from a bool, so such a field returns 0, not -1.
						int.TryParse(valueField.GetValue(conditionTables).ToString(), out num);
						// The parsed value is returned whether TryParse succeeded or not, so a
						// parse failure yields 0.
						return num;
					}
				}
			}
			// Shared result for every failed step above: no DataStorage field, a null holder or no
			// matching field on the holder.
			return -1;
		}
		else
		{
			// Codes in neither the explicit chain nor both dictionaries, such as 119 or 2001, end
			// here with -1.
			return -1;
		}
	}
}
