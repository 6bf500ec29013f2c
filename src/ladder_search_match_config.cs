/*
 * Pairs a battle-power ratio range string with a win award string.
 */
using System;

[Serializable]
public class ladder_search_match_config {
	public int	id ;
	// 编号
	public string	bp_rate_range = string.Empty;
	// 战力比例区间
	public string	award = string.Empty;
	// 胜利奖励
}
