using UnityEngine;
using System;

/// <summary>
/// price is a display string, not a number; discount is a float multiplier, where 1 means no
/// discount.
/// </summary>
[Serializable]
public class iap_product_config {
	public int	id ;
	// 标识
	public int	num ;
	// 价格档次
	public float	discount = 1f;
	// 折扣
	public int	first_time ;
	// 首冲次数
	public string	product_id = string.Empty;
	// 23500苹果应用唯一标识
	public int	type = 1;
	// 1类型
	public string	price = @"1.00";
	// 方便测试
}
