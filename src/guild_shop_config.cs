/*
 * Serializable guild shop row with item, battle_power_min and battle_power_max, and weight
 * integers; cost starts as the string "0".
 */
using System;
using UnityEngine;


[Serializable]
public class guild_shop_config
{
	public int id;
	public int item_id;
	public int item_num;
	public int item_type;
	public int battle_power_min;
	public int battle_power_max;
	public int career;
	public int guild_level;
	public int weight;
	public string cost = "0";
}
