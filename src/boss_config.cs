using UnityEngine;
using System;

/// <summary>
/// Boss row; add_attrib adds flat points, and mul_attrib scales attributes within a range.
/// </summary>
[Serializable]
public class boss_config {
	public int	id = 1;
	// 编号
	public int	monster_id = 1;
	// 1000001怪物编号
	public string	name = @"[name]";
	// 名称
	public string	skills = string.Empty;
	// 附加技能（空）
	public string	add_attrib = string.Empty;
	// （加成）（空）属性点
	public string	mul_attrib = string.Empty;
	// （加成）（空）属性区间
	public int	level = 1;
	// 1000000000等级
	public int	power = 1;
	// 1000000000战斗力
	public int	gold = 1;
	// 10000000000000击杀奖励
	public int	exp = 1;
	// 1000000000000击杀奖励
	public string	loot = string.Empty;
	// (1004,1),(1005,1),(1006,1),(1007,1) 掉落（空）
	public int	equip_loot = 1;
	// 探测掉落
	public float	equip_loot_rate = 1f;
	// 掉落探测成功率
}
