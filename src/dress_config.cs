/*
 * Describes one dress piece: part, career, replaced part, a mode value defaulting to 1, and two
 * string fields.
 */
using System;

[Serializable]
public class dress_config {
	public int	id ;
	public int	dress_part ;
	// 服主题内装扮是也用这个字段标识武器1头2胸3肩4手5腿6鞋7武器8背包
	public int	career ;
	// 职业类型（同主角）
	public int	replace_part ;
	// 替换部位（替换另一部位，目前皮肤用）
	public string	effect = @"0";
	// （无用）
	public int	mode = 1;
	// 1需要换资源吗
	public string	bind_point = string.Empty;
	// （无用）
}
