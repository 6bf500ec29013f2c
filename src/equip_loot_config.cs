/*
 * Holds equipment loot rolls as text for rarity, level and part, plus a full-bag sell value for
 * each of five rarities, all defaulting to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class equip_loot_config {
	public int	id = 1;
	// 编号
	public string	rare_roll = @"1";
	// （配表生成器）紫橙比例
	public string	level_roll = @"1";
	// （配表生成器）各等级比例
	public string	part_roll = @"1";
	// （配表生成器）装备部位
	public int	fullbag_sell_rare_1 = 1;
	// （新星）包裹已满出售
	public int	fullbag_sell_rare_2 = 1;
	// 【覆】包裹已满出售
	public int	fullbag_sell_rare_3 = 1;
	// 舰队：包裹已满出售
	public int	fullbag_sell_rare_4 = 1;
	// 【绝】包裹已满出售
	public int	fullbag_sell_rare_5 = 1;
	// 【空】包裹已满出售
}
