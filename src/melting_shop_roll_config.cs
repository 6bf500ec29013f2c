/*
 * Gives, for a level range, rarity and level roll strings as (key,weight) pairs; each default's
 * weights sum to 1, as 0.8+0.2 and 0.3+0.5+0.2.
 */
using UnityEngine;
using System;

[Serializable]
public class melting_shop_roll_config {
	public int	id = 1;
	// 编号
	public int	minlevel = 1;
	// 1起始等级
	public int	maxlevel = 1;
	// 1结束等级
	public string	rare_roll = "(purple,0.8),(orange,0.2)";
	// (紫，80),(橙，20)稀有度随机
	public string	level_roll = "(1,0.3),(2,0.5),(3,0.2)";
	// (1,30),(2,50),(3,20)（等级，随机）
}
