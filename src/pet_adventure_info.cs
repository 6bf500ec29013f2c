/*
 * Serializable pet-adventure record with numbered fields pet_1 to pet_3 and exp_rate_1 to
 * exp_rate_3. The exp_rate fields start at 100, character_id and rare at 1, and every other int at
 * 0.
 */
using System;

[Serializable]
public class pet_adventure_info
{
	public int id;
	public int character_id = 1;
	public int adventure_stage;
	public int rare = 1;
	public int duration;
	public string refresh_time = string.Empty;
	public string loot = string.Empty;
	public int started;
	public string start_time = string.Empty;
	public int pet_1;
	public int pet_2;
	public int pet_3;
	public int success_rate;
	public int final_duration;
	public string loot_additional = string.Empty;
	public int is_double;
	public int exp_rate_1 = 100;
	public int exp_rate_2 = 100;
	public int exp_rate_3 = 100;
	public int is_diamond_refresh;

	public pet_adventure_info(){
	}
}
