using System;

/// <summary>
/// Rebirth row; maxlevel sets the level cap for that rebirth count.
/// </summary>
[Serializable]
public class reborn_config {
	public int	id = 1;
	// 1000编号
	public int	reborn = 1;
	// 1转生次数
	public string	icon = string.Empty;
	// 图标路径
	public int	maxlevel = 80;
	// 等级上限
	public string	condition = string.Empty;
	// (null)转生条件
	public string	description = string.Empty;
	// (null)转生描述
	public string	reborn_award = string.Empty;
	// (null)一转安抚
	public string	reborn_desc = @"[reborn_desc]";
	// 一转安抚
	public string	award_desc = @"[award_desc]";
	// 转生解锁
}
