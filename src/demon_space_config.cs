using UnityEngine;
using System;

/// <summary>
/// Demon space row; battle power min and max choose the difficulty band.
/// </summary>
[Serializable]
public class demon_space_config {
	public int	id = 1;
	// 编号
	public int	boss_career = 1;
	// 0BOSS职业
	public int	difficult = 1;
	// 难度
	public int	battle_power_min = 1;
	// 1战斗力区间（最小）
	public int	battle_power_max = 1;
	// 1战斗力区间（最大）
	public float	boss_bp_rate = 1f;
	// 1boss属性系数
	public float	monster_bp_rate = 1f;
	// （胜利奖励）怪物属性系数
	public string	failed_loot = @"1";
	// 失败奖励（暂时不配）
	public string	loot = @"1";
	// (4104,5)（胜利奖励）胜利奖励（物品编号，数量），
}
