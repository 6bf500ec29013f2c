using System;

/// <summary>
/// Item row; sold_price -1 marks an item that cannot be sold.
/// </summary>
[Serializable]
public class item_config {
	public int	id = 1;
	// 编号
	public string	name = @"[noname]";
	// 物品名称
	public string	icon = @"[none]";
	// 宝物表icon
	public string	icon_overlay = string.Empty;
	// 宝物表black_overlay
	public int	rare = 1;
	// 品
	public int	level = 1;
	// 1000物品等级（暂时无用）
	public int	item_type = 1;
	// 1物品类型
	public string	description = @"[desc]";
	// 描述
	public int	pile = 1;
	// 叠加上限
	public int	sold_price = -1;
	// 售价（-1表示不可卖）
	public string	source = @"0";
	// 来源
}
