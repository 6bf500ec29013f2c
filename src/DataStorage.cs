/*
 * Holds one process-wide, lazily created store of game records, grouped by record type. Most
 * record types appear as a "my_" field, which is a single object or a list, and many also appear
 * as an int-keyed dictionary of the same type or of lists of it. Two string tables pair record
 * type names with field names: KeyForStorage gives one field per type, and CoreForStorage gives a
 * second field for a subset of types. Code that uses it reaches the shared state through Instance
 * rather than by building its own object.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// The class declares no constructor, so the default public one still exists; only objects obtained
/// through Instance share this data.
/// </summary>
public class DataStorage
{
	/// <summary>
	/// Stays null until Instance is first read, then keeps that single object for the life of the
	/// process.
	/// </summary>
	static DataStorage _instance;

	/// <summary>
	/// Single-record "my_" fields like this start as null until assigned, so readers must check
	/// them before use.
	/// </summary>
	public character_info my_character_info;
	/// <summary>
	/// The list and dictionary fields, by contrast, start out empty, so they can be enumerated or
	/// searched without a null check.
	/// </summary>
	public Dictionary<int, character_info> dict_character_info = new Dictionary<int, character_info> ();

	public character_setting_info my_character_setting_info;

	public character_statistic_info my_character_statistic_info;

	public character_daily_info my_character_daily_info;

	public character_daily_buy_info my_character_daily_buy_info;

	/// <summary>
	/// character_info and character_challenge_info are the two character-level types that have both
	/// a single "my_" record and an int-keyed dictionary.
	/// </summary>
	public character_challenge_info my_character_challenge_info;
	public Dictionary<int, character_challenge_info> dict_character_challenge_info = new Dictionary<int, character_challenge_info> ();

	/// <summary>
	/// Each int key maps to a whole list of items, unlike dict_character_info, which maps a key to
	/// one record.
	/// </summary>
	public Dictionary<int, List<item_info>> dict_item_info_arr = new Dictionary<int, List<item_info>> ();
	public List<item_info> my_item_info_arr = new List<item_info> ();

	/// <summary>
	/// temp_bag_info is listed in both KeyForStorage and CoreForStorage with the same field pair as
	/// item_info, yet it has only a "my_" list and no dictionary.
	/// </summary>
	public List<temp_bag_info> my_temp_bag_info_arr = new List<temp_bag_info> ();

	public battle_info my_battle_info;

	public battle_offline_info my_battle_offline_info;

	/// <summary>
	/// Uses the same dictionary-of-lists plus "my_" list layout as items; pets, equip slots, buffs,
	/// formations and friends below repeat it.
	/// </summary>
	public Dictionary<int, List<skill_info>> dict_skill_info_arr = new Dictionary<int, List<skill_info>> ();
	public List<skill_info> my_skill_info_arr = new List<skill_info> ();

	public Dictionary<int, List<pet_info>> dict_pet_info_arr = new Dictionary<int, List<pet_info>> ();
	public List<pet_info> my_pet_info_arr = new List<pet_info> ();

	public List<pet_adventure_info> my_pet_adventure_info_arr = new List<pet_adventure_info> ();

	public Dictionary<int, List<equipslot_info>> dict_equipslot_info_arr = new Dictionary<int, List<equipslot_info>> ();
	public List<equipslot_info> my_equipslot_info_arr = new List<equipslot_info> ();

	public List<meltingshop_info> my_meltingshop_info_arr = new List<meltingshop_info> ();

	public List<rune_info> my_rune_info_arr = new List<rune_info> ();

	public Dictionary<int, List<buff_info>> dict_buff_info_arr = new Dictionary<int, List<buff_info>> ();
	public List<buff_info> my_buff_info_arr = new List<buff_info> ();

	/// <summary>
	/// These six list types each have a KeyForStorage entry but no dictionary; only guide_info and
	/// tips_info also appear in CoreForStorage.
	/// </summary>
	public List<guide_info> my_guide_info_arr = new List<guide_info> ();
	public List<story_info> my_story_info_arr = new List<story_info> ();
	public List<story_chapter_info> my_story_chapter_info_arr = new List<story_chapter_info> ();
	public List<cutscene_info> my_cutscene_info_arr = new List<cutscene_info> ();
	public List<tips_info> my_tips_info_arr = new List<tips_info> ();
	public List<server_notify_info> my_server_notify_info_arr = new List<server_notify_info> ();

	public Dictionary<int, List<formation_info>> dict_formation_info_arr = new Dictionary<int, List<formation_info>> ();
	public List<formation_info> my_formation_info_arr = new List<formation_info> ();

	/// <summary>
	/// In KeyForStorage both friends_info and friends_help_info name my_character_id, while
	/// friends_gift_log_info names target_character_id.
	/// </summary>
	public Dictionary<int, List<friends_info>> dict_friends_info_arr = new Dictionary<int, List<friends_info>> ();
	public List<friends_info> my_friends_info_arr = new List<friends_info> ();

	public List<friends_help_info> my_friends_help_info_arr = new List<friends_help_info> ();

	public List<friends_gift_log_info> my_friends_gift_log_info_arr = new List<friends_gift_log_info> ();

	/// <summary>
	/// search_result_info is paired with search_type rather than an id field in KeyForStorage, and
	/// with id in CoreForStorage.
	/// </summary>
	public Dictionary<int, List<search_result_info>> dict_search_result_info_arr = new Dictionary<int, List<search_result_info>> ();
	public List<search_result_info> my_search_result_info_arr = new List<search_result_info> ();

	public List<mail_info> my_mail_info_arr = new List<mail_info> ();

	public List<task_info> my_task_info_arr = new List<task_info> ();

	public List<market_info> my_market_info_arr = new List<market_info> ();
	public List<luckcat_log_info> my_luckcat_log_info_arr = new List<luckcat_log_info> ();
	public List<chat_room_info> my_chat_room_info_arr = new List<chat_room_info> ();
	public List<chat_message_info> my_chat_message_info_arr = new List<chat_message_info> ();
	/// <summary>
	/// Guild data mixes three shapes: single records, int-keyed dictionaries of single records, and
	/// plain lists.
	/// </summary>
	public guild_info my_guild_info;
	public Dictionary<int, guild_info> dict_guild_info = new Dictionary<int, guild_info> ();
	public guild_daily_info my_guild_daily_info;
	public Dictionary<int, guild_daily_info> dict_guild_daily_info = new Dictionary<int, guild_daily_info> ();
	public guild_member_daily_info my_guild_member_daily_info;
	public List<guild_member_info> my_guild_member_info_arr = new List<guild_member_info> ();
	public List<guild_received_application_info> my_guild_received_application_info_arr = new List<guild_received_application_info> ();
	public List<guild_application_info> my_guild_application_info_arr = new List<guild_application_info> ();
	public List<guild_tech_info> my_guild_tech_info_arr = new List<guild_tech_info> ();
	public List<guild_shop_info> my_guild_shop_info_arr = new List<guild_shop_info> ();
	public List<guild_train_info> my_guild_train_info_arr = new List<guild_train_info> ();
	public List<guild_train_award_info> my_guild_train_award_info_arr = new List<guild_train_award_info> ();
	public List<guild_stage_info> my_guild_stage_info_arr = new List<guild_stage_info> ();
	public List<guild_chapter_info> my_guild_chapter_info_arr = new List<guild_chapter_info> ();
	public List<guild_member_stage_info> my_guild_member_stage_info_arr = new List<guild_member_stage_info> ();
	public List<guild_request_info> my_guild_request_info_arr = new List<guild_request_info> ();
	public List<guild_donate_info> my_guild_donate_info_arr = new List<guild_donate_info> ();
	public List<guild_pray_daily_log_info> my_guild_pray_daily_log_info_arr = new List<guild_pray_daily_log_info> ();
	/// <summary>
	/// guild_pray_log_info is the one guild type held as a single record with no list or dictionary
	/// alongside it.
	/// </summary>
	public guild_pray_log_info my_guild_pray_log_info;
	/// <summary>
	/// Like search results, guild_result_info is paired with search_type in KeyForStorage and with
	/// guild_id in CoreForStorage.
	/// </summary>
	public Dictionary<int, List<guild_result_info>> dict_guild_result_info_arr = new Dictionary<int, List<guild_result_info>> ();
	public List<guild_result_info> my_guild_result_info_arr = new List<guild_result_info>();

	/// <summary>
	/// Each leaderboard type (battle power, stage, ladder, tower, rob, guild) pairs one "my_"
	/// record with an int-keyed dictionary of single records; lb_guild_info is paired with guild_id
	/// rather than character_id in KeyForStorage.
	/// </summary>
	public lb_battle_power_info my_lb_battle_power_info;
	public Dictionary<int, lb_battle_power_info> dict_lb_battle_power_info = new Dictionary<int, lb_battle_power_info> ();
	public lb_stage_info my_lb_stage_info;
	public Dictionary<int, lb_stage_info> dict_lb_stage_info = new Dictionary<int, lb_stage_info> ();
	public lb_ladder_info my_lb_ladder_info;
	public Dictionary<int, lb_ladder_info> dict_lb_ladder_info = new Dictionary<int, lb_ladder_info> ();
	public lb_tower_info my_lb_tower_info;
	public Dictionary<int, lb_tower_info> dict_lb_tower_info = new Dictionary<int, lb_tower_info> ();
	public lb_rob_info my_lb_rob_info;
	public Dictionary<int, lb_rob_info> dict_lb_rob_info = new Dictionary<int, lb_rob_info> ();
	public lb_guild_info my_lb_guild_info;
	public Dictionary<int, lb_guild_info> dict_lb_guild_info = new Dictionary<int, lb_guild_info> ();
	/// <summary>
	/// today_leader_board_info has only a single record and is paired with id in KeyForStorage.
	/// </summary>
	public today_leader_board_info my_today_leader_board_info;

	/// <summary>
	/// account_info has no entry in either table, unlike the record types above.
	/// </summary>
	public account_info my_account_info;

	public content_update_info my_content_update_info;

	public chat_common_info my_chat_common_info;

	/// <summary>
	/// Pairs each record type name with one field name string. The collection initializer calls Add
	/// for each entry, so a repeated type name would throw ArgumentException when the object is
	/// built.
	/// </summary>
	public Dictionary<string, string> KeyForStorage = new Dictionary<string, string> {
		{ "character_info", "id" },
		{ "character_setting_info", "id" },
		{ "character_statistic_info", "id" },
		{ "character_daily_info", "id" },
		{ "character_daily_buy_info", "id" },
		{ "character_challenge_info", "id" },
		{ "item_info", "character_id" },
		{ "temp_bag_info", "character_id" },
		{ "battle_info", "character_id" },
		{ "battle_offline_info", "id" },
		{ "skill_info", "character_id" },
		{ "pet_info", "character_id" },
		{ "pet_adventure_info", "character_id" },
		{ "equipslot_info", "character_id" },
		{ "meltingshop_info", "character_id" },
		{ "rune_info", "character_id" },
		{ "buff_info", "character_id" },
		{ "guide_info", "character_id" },
		{ "story_info", "character_id" },
		{ "story_chapter_info", "character_id" },
		{ "cutscene_info", "character_id" },
		{ "tips_info", "character_id" },
		{ "server_notify_info", "character_id" },
		{ "formation_info", "character_id" },
		{ "friends_info", "my_character_id" },
		{ "friends_help_info", "my_character_id" },
		{ "friends_gift_log_info", "target_character_id" },
		{ "search_result_info", "search_type" },
		{ "mail_info", "character_id" },
		{ "task_info", "character_id" },
		{ "content_update_info", "character_id" },
		{ "market_info", "character_id" },
		{ "chat_room_info", "id" },
		{ "chat_common_info", "id" },
		{ "guild_info", "id" },
		{ "guild_daily_info", "id" },
		{ "guild_member_info", "guild_id" },
		{ "guild_member_daily_info", "guild_id" },
		{ "guild_received_application_info", "guild_id" },
		{ "guild_application_info", "character_id" },
		{ "guild_tech_info", "guild_id" },
		{ "guild_shop_info", "character_id" },
		{ "guild_train_info", "character_id" },
		{ "guild_train_award_info", "friend_id" },
		{ "guild_member_stage_info", "character_id" },
		{ "guild_request_info", "guild_id" },
		{ "guild_donate_info", "guild_id" },
		{ "guild_pray_daily_log_info", "guild_id" },
		{ "guild_pray_log_info", "guild_id" },
		{ "guild_result_info", "search_type" },
		{ "lb_battle_power_info", "character_id" },
		{ "lb_stage_info", "character_id" },
		{ "lb_ladder_info", "character_id" },
		{ "lb_tower_info", "character_id" },
		{ "lb_rob_info", "character_id" },
		{ "lb_guild_info", "guild_id" },
		{ "today_leader_board_info", "id" },
	};

	/// <summary>
	/// Gives a second field name for a subset of the types in KeyForStorage. Each type listed here
	/// is held in a list field of this class, for example item_info is paired with item_id.
	/// Single-record types such as character_info have no entry, so a lookup for them must use
	/// TryGetValue or ContainsKey to avoid KeyNotFoundException.
	/// </summary>
	public Dictionary<string, string> CoreForStorage = new Dictionary<string, string> {
		{ "item_info", "item_id" },
		{ "temp_bag_info", "item_id" },
		{ "skill_info", "skill_id" },
		{ "pet_info", "pet_id" },
		{ "pet_adventure_info", "adventure_stage" },
		{ "equipslot_info", "equip_type" },
		{ "meltingshop_info", "slot" },
		{ "rune_info", "rune_id" },
		{ "buff_info", "buff_id" },
		{ "guide_info", "group" },
		{ "tips_info", "tips_id" },
		{ "friends_info", "target_character_id" },
		{ "friends_help_info", "target_character_id" },
		{ "search_result_info", "id" },
		{ "mail_info", "id" },
		{ "task_info", "task_id" },
		{ "market_info", "slot" },
		{ "guild_member_info", "character_id" },
		{ "guild_received_application_info", "character_id" },
		{ "guild_application_info", "guild_id" },
		{ "guild_shop_info", "slot_id" },
		{ "guild_train_info", "train_id" },
		{ "guild_train_award_info", "train_id" },
		{ "guild_request_info", "pet_piece_id" },
		{ "guild_pray_daily_log_info", "character_id" },
		{ "guild_result_info", "guild_id" },
	};

	/// <summary>
	/// Lazy accessor with no lock: the first read creates the store, and every later read returns
	/// that same object.
	/// </summary>
	public static DataStorage Instance
	{
		get {
			// First call: _instance is null, so a new DataStorage is built with all its lists,
			// dictionaries and tables empty or filled as declared. Second call: the check fails
			// and the stored object comes back.
			if(_instance == null){
				_instance = new DataStorage ();
			}
			return _instance;
		}
	}
}
