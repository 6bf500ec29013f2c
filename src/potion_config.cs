using System;

/// <summary>
/// Potion row; effect is held as a string.
/// </summary>
[Serializable]
public class potion_config {
	public int	id = 1;
	// 编号
	public string	effect = @"1";
	// 药剂效果
	public int	level = 1;
	// 药剂等级
}
