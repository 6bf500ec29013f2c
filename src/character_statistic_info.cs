/*
 * Serializable statistics, mostly counters and progress values that start at 0. Several families
 * of numbered fields (1 to 12, 1 to 10, 1 to 9) each hold one value per index as separate ints,
 * not arrays.
 */
using System;

[Serializable]
public class character_statistic_info
{
	public int id = 1;
	public int monster_kill;
	public int gold_gain;
	public int stage_progress;
	public int best_battle_power;
	public int best_battle_power_history;
	public int skytower_last_stage;
	/// <summary>
	/// Twelve numbered fields. Index 3, for example, lives in skytower_progress_3, and there is no
	/// array to loop over, so code that works by index must switch on it or use reflection.
	/// </summary>
	public int skytower_progress_1;
	public int skytower_progress_2;
	public int skytower_progress_3;
	public int skytower_progress_4;
	public int skytower_progress_5;
	public int skytower_progress_6;
	public int skytower_progress_7;
	public int skytower_progress_8;
	public int skytower_progress_9;
	public int skytower_progress_10;
	public int skytower_progress_11;
	public int skytower_progress_12;
	/// <summary>
	/// A second, separate family of twelve fields, so writing skytower_progress_n does not update
	/// sky_progress_history_n.
	/// </summary>
	public int sky_progress_history_1;
	public int sky_progress_history_2;
	public int sky_progress_history_3;
	public int sky_progress_history_4;
	public int sky_progress_history_5;
	public int sky_progress_history_6;
	public int sky_progress_history_7;
	public int sky_progress_history_8;
	public int sky_progress_history_9;
	public int sky_progress_history_10;
	public int sky_progress_history_11;
	public int sky_progress_history_12;
	public int demonspace_progress;
	public int bag_expand;
	/// <summary>
	/// bagslot_num starts at 50, and signin_days and signin_once_days start at 1, so a fresh object
	/// already carries these values.
	/// </summary>
	public int bagslot_num = 50;
	public int signin_days = 1;
	public int signin_once_days = 1;
	public int quick_battle_count;
	public int gold_exchange_count;
	public int market_chest_count;
	public int guild_training_count;
	public int guild_stage_count;
	public int guild_battle_count;
	public int guild_pray_count;
	public int game_share_count;
	public int guild_pet_segment_give_count;
	public int diamond_gift_given_history;
	public int best_arena_score_history;
	public int guild_activity_history;
	public int equipslot_level_history;
	public string vip_last_start_time = string.Empty;
	public string vip_last_end_time = string.Empty;
	/// <summary>
	/// Ten fields for suffixes 1 to 10, with the same one-field-per-index layout.
	/// </summary>
	public int jewel_statistic_num_lv_1;
	public int jewel_statistic_num_lv_2;
	public int jewel_statistic_num_lv_3;
	public int jewel_statistic_num_lv_4;
	public int jewel_statistic_num_lv_5;
    public int jewel_statistic_num_lv_6;
    public int jewel_statistic_num_lv_7;
    public int jewel_statistic_num_lv_8;
    public int jewel_statistic_num_lv_9;
    public int jewel_statistic_num_lv_10;
    /// <summary>
    /// Nine numbered pack counters, 1 to 9, followed by unnumbered shop counters.
    /// </summary>
    public int shop_diamond_pack_1_count;
	public int shop_diamond_pack_2_count;
	public int shop_diamond_pack_3_count;
	public int shop_diamond_pack_4_count;
	public int shop_diamond_pack_5_count;
	public int shop_diamond_pack_6_count;
    public int shop_diamond_pack_7_count;
    public int shop_diamond_pack_8_count;
    public int shop_diamond_pack_9_count;
    public int shop_vip_count;
	public int shop_diamond_count;
	public int shop_grow_up_pack_1_count;
	public int shop_rmb_count;
	public int noraml_farm_ticket_count;
	public int guild_farm_ticket_count;
	public int sky_tower_farm_ticket_count;
	public int arena_ticket_count;
	public string last_newbie_task_time = string.Empty;
	/// <summary>
	/// client_ver starts at 1000 rather than 0.
	/// </summary>
	public int client_ver = 1000;

	public character_statistic_info(){
	}
}
