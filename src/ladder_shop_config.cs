using System;

/// <summary>
/// Ladder shop entry; each of the skill, rune and item ids may be set.
/// </summary>
[Serializable]
public class ladder_shop_config {
	public int	id ;
	// 商店编号
	public int	career ;
	// 职业类型
	public int	skill_id ;
	// 技能书编号
	public int	rune_id ;
	// 符文编号
	public int	item_id ;
	// 物资编号
	public int	price ;
	// 花费价格
}
