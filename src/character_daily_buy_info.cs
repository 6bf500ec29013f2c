/*
 * Serializable set of daily counters, one int per activity. All start at 0 except id, which starts
 * at 1.
 */
using System;

[Serializable]
public class character_daily_buy_info
{
	public int id = 1;
	public int skytower_farm_count;
	public int meltingshop_refresh_count;
	public int rob_count;
	public int gift_send_count;
	public int friend_help_count;
	public int guild_pray_count;
	public int guildshop_refresh_count;
	public int guild_training_count;
	public int guild_stage_count;
	public int demon_space_a_count;
	public int demon_space_b_count;
	public int demon_space_c_count;
	public int arena_count;
	public int market_count;
	public int gold_chest_one_count;
	public int gold_chest_ten_count;
	public int diamond_chest_one_count;
	public int diamond_chest_ten_count;
	public int daily_gold_exchange;
	public int gold_chest_count;
	public int diamond_chest_count;
	public int pet_adventure_count;
	public int quick_battle_count;
	public int farm_boss_count;
	/// <summary>
	/// Stored as a string that starts empty. DateTime.Parse on an empty string throws
	/// FormatException, so readers must check for empty before parsing.
	/// </summary>
	public string last_refersh_time = string.Empty;

	public character_daily_buy_info(){
	}
}
