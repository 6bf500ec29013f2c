/*
 * Serializable star upgrade row. The five segment_need_rare defaults rise by 10 each, from 20 to
 * 60, and id, level_limit and gold start at 1.
 */
using System;
using UnityEngine;


[Serializable]
public class pet_star_upgrade_config
{
	public int add_adventure_attrib;
	public int add_adventure_skill;
	public int add_battle_skill;
	public int enable_master_skill;
	public int awaken_limit;
	public int id = 1;
	public int level_limit = 1;
	public int segment_need_rare_1 = 20;
	public int segment_need_rare_2 = 30;
	public int segment_need_rare_3 = 40;
	public int segment_need_rare_4 = 50;
	public int segment_need_rare_5 = 60;
	public int gold = 1;
	public string cost = string.Empty;
}
