using System;

/// <summary>
/// Ladder rank row; condition holds the points needed to advance.
/// </summary>
[Serializable]
public class ladder_level_config {
	public int	id ;
	// 段位ID
	public int	level ;
	// 段位等级
	public string	icon = string.Empty;
	// 段位图片名称
	public string	condition = string.Empty;
	// 晋级需要积分
	public string	level_nanme = string.Empty;
	// 段位名称
}
