using System;

/// <summary>
/// Enchant row; cost is a tuple string such as (1000,1000).
/// </summary>
[Serializable]
public class enchant_config {
	public int	id = 1;
	// 编号
	public string	name = @"[name]";
	// 名称
	public int	suitid = 1;
	// 套装编号
	public int	part = 1;
	// 部位
	public string	cost = string.Empty;
	// （1000,1000）消耗
	public int	career = 1;
	// 职业编号
}
