/*
 * Describes a ladder award: id, icon, description, a promotion condition string and an award
 * string.
 */
using System;

[Serializable]
public class ladder_award_config {
	public int	id ;
	// 奖励ID
	public string	icon = string.Empty;
	// 图标
	public string	description = string.Empty;
	// 描述
	public string	condition = string.Empty;
	// 条件晋级段位
	public string	award = string.Empty;
	// 奖励
}
