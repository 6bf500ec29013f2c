using System;

/// <summary>
/// Referral shop row pairing an item with its price.
/// </summary>
[Serializable]
public class spread_shop_config {
	public int	id = 1;
	// 序号
	public int	itemid = 1;
	// 物品Sid
	public int	price = 1;
	// 售价
}
