/*
 * Holds the market chest capacity limit, defaulting to 10.
 */
using UnityEngine;
using System;

[Serializable]
	public class market_setting {
	public int	chest_max = 10;
		// 市场宝箱容量上限
}
