/*
 * Serializable set of daily counters. id starts at 1, every other int at 0, and last_refersh_time
 * empty. Several names match the counters in character_daily_buy_info, but those are separate
 * fields on separate objects, so updating one never changes the other.
 */
using System;

[Serializable]
public class character_daily_info
{
	public int id = 1;
	public int skytower_farm_count;
	public int meltingshop_refresh_count;
	public int rob_count;
	public int normal_gift_receive_count;
	public int diamond_gift_receive_count;
	public int normal_gift_send_count;
	public int diamond_gift_send_count;
	public int guild_pray_count;
	public int guildshop_refresh_count;
	public int guild_training_count;
	public int guild_stage_count;
	public int demon_space_a_count;
	public int demon_space_b_count;
	public int demon_space_c_count;
	public int arena_count;
	public int market_count;
	public int spread_money_count;
	public int signin_count;
	public int signin_once_count;
	public int quick_battle_count;
	public int farm_boss_count;
	public string last_refersh_time = string.Empty;
	/// <summary>
	/// Five fields, one for each suffix 1 to 5. Code that works from a number n must map it by name
	/// to guild_donate_request_rare_n.
	/// </summary>
	public int guild_donate_request_rare_1;
	public int guild_donate_request_rare_2;
	public int guild_donate_request_rare_3;
	public int guild_donate_request_rare_4;
	public int guild_donate_request_rare_5;
	public int gold_chest_one_count;
	public int gold_chest_ten_count;
	public int diamond_chest_one_count;
	public int diamond_chest_ten_count;
	public int daily_gold_exchange;
	public int pet_adventure_count;
	public int daily_normal_friend_be_helped;
	public int daily_diamond_friend_be_helped;
	public int daily_normal_friend_help;
	public int daily_diamond_friend_help;
	public int task_skytower_fight_count;
    /// <summary>
    /// task_pet_adventure_count is a separate field from pet_adventure_count above, so incrementing
    /// one leaves the other unchanged.
    /// </summary>
    public int task_pet_adventure_count;
    public int task_arena_fight_count;
    public int task_melting_count;
	public int task_meltingshop_count;
	public int task_equip_upgrade_count;
	public int task_stage_farm_count;
	public int task_demon_space_count;
	public int task_quick_battle_count;
	public int task_send_gift_count;
	public int task_rob_count;
	public int task_point_count;
	public int task_ladder_score;
	public int market_chest_commit;
	public int battle_power_up_panel_off;

	public character_daily_info(){
	}
}
