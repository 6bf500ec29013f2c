/*
 * Links a level range, defaulting to 1 through 99, to a market chest string.
 */
using System;

[Serializable]
public class award_by_level_config {
	public int	id = 1;
	// 1000：编号
	public int	minlevel = 1;
	// 1：开始等级
	public int	maxlevel = 99;
	// 9：等级
	public string	market_chest = string.Empty;
}
