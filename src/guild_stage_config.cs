/*
 * Serializable guild stage row; player_start starts at 1, and every string, including spawn, loot
 * and background, starts empty.
 */
using System;
using UnityEngine;


[Serializable]
public class guild_stage_config
{
	public int id;
	public int chapter;
	public int progress;
	public int total_hp;
	public int mail;
	public int activity;
	public int guild_money;
	public int contribution;
	public int player_start = 1;
	public string monster_spawn = string.Empty;
	public string loot = string.Empty;
	/// <summary>
	/// Ten separate monster_id string fields rather than an array, each starting empty.
	/// </summary>
	public string monster_id_1 = string.Empty;
	public string monster_id_2 = string.Empty;
	public string monster_id_3 = string.Empty;
	public string monster_id_4 = string.Empty;
	public string monster_id_5 = string.Empty;
	public string monster_id_6 = string.Empty;
	public string monster_id_7 = string.Empty;
	public string monster_id_8 = string.Empty;
	public string monster_id_9 = string.Empty;
	public string monster_id_10 = string.Empty;
	public string img_bg = string.Empty;
}
