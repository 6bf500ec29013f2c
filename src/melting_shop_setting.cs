/*
 * Sets melting shop prices for low, middle and high items in purple and orange; each orange tier
 * costs more than the same purple tier.
 */
using UnityEngine;
using System;

[Serializable]
	public class melting_shop_setting {
	public int	purple_low_price = 3000;
		// 紫等低级物品价格
	public int	purple_middle_price = 5000;
		// 紫等中级物品价格
	public int	purple_high_price = 8000;
		// 紫等高级物品价格
	public int	orange_low_price = 8000;
		// 橙等低级物品价格
	public int	orange_middle_price = 12000;
		// 橙等中级物品价格
	public int	orange_high_price = 18000;
		// 橙等高级物品价格
}
