/*
 * Describes a melting result: per-rarity rate string, level range string and an integer melting
 * value.
 */
using System;

[Serializable]
public class melting_result_config {
	public int	id = 1;
	// 编号
	public string	rate = string.Empty;
	// （1,10）("(1,0.1)(2,0.2)(3,0.3)(4,0.4)(5,0.5)(6,0.6)")各品概率
	public string	level_range = string.Empty;
	// (1,1,1,10,30)熔炼获得可替代
	public int	melting_value = 1;
	// 熔炼值
}
