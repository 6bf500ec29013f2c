using System;

/// <summary>
/// Suit row; effect1 to effect8 match set sizes up to maxnum.
/// </summary>
[Serializable]
public class suit_config {
	public int	id = 1;
	// 编号
	public string	name = @"[name]";
	// 名称
	public string	type = @"[type]";
	// 套装类型
	public int	maxnum = 1;
	// 最大件数
	public string	effect1 = string.Empty;
	// 效果1
	public string	effect2 = string.Empty;
	// （空）效果2
	public string	effect3 = string.Empty;
	// （空）效果3
	public string	effect4 = string.Empty;
	// （空）效果4
	public string	effect5 = string.Empty;
	// （空）效果5
	public string	effect6 = string.Empty;
	// （空）效果6
	public string	effect7 = string.Empty;
	// （空）效果7
	public string	effect8 = string.Empty;
	// （空）效果8
}
