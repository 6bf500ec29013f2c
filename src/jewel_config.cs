using System;

/// <summary>
/// combine names the item id that copies of this one merge into.
/// </summary>
[Serializable]
public class jewel_config {
	public int	id = 1;
	// 物品id
	public int	combine = 1;
	// 合成物品（与该列相同物品id进行合成）
	public int	type = 1;
	// 类型（攻击，防守，治疗）
	public int	level = 1;
	// 物品等级
	public int	num = 1;
	// 物品数量
	public int	gold = 1;
	// 物品出售价格
}
