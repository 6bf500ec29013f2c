using System;

/// <summary>
/// Market row; the min and max battle power bound which players can be offered the item, and weight
/// sets roll odds.
/// </summary>
[Serializable]
public class market_config {
	public int	id = 1;
	// 编号
	public int	item_id = 1;
	// 物品
	public int	num = 1;
	// 数量
	public int	type = 1;
	// 1物品类型（1.通用2.战士3法师4刺客）
	public int	battle_power_min = 1;
	// 1战斗力区间（最小）（若为宝箱，则根据类型战斗力下限=id战斗力下限*（转生数*维护系数）^3+id战斗力下限*转生数/维护系数 宝箱战斗力下限=战士法师下限刺客下限随即）
	public int	battle_power_max = 1;
	// 1战斗力区间（最大）（若为宝箱，则根据类型战斗力上限=id战斗力上限*（转生数*维护系数）^3+id战斗力下限*转生数/维护系数  宝箱战斗力下限=战士法师下限刺客下限随即）
	public int	weight = 1;
	// 1权重
	public string	discount_roll = string.Empty;
	// 随机组
	public string	price_type_roll = string.Empty;
	// 随机组
	public int	gold = 1;
	// 1000金币（基础单价）
	public int	diamond = 1;
	// 10钻石（基础单价）
	public int	friend_money = 1;
	// 10友情（基础单价）
}
