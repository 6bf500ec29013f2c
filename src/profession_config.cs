/*
 * Describes one profession row: profession id, reborn count, career, icon, name and description, a
 * minimum level defaulting to 40, an unlock condition, award icon, text and type, and an attribute
 * string.
 */
using System;

[Serializable]
public class profession_config {
	public int	id = 1;
	// 1000编号
	public int	profession_id = 1;
	// 1001职业编号
	public int	reborn = 1;
	// 1转生次数
	public int	career = 1;
	// 1000000000000职业类型
	public string	icon = string.Empty;
	// Professions/warrior_normal/warrior_normal_chaoyanxuefeng图标
	public string	name = @"[desc]";
	// 人物名称
	public string	description = string.Empty;
	// (null)描述
	public int	minlevel = 40;
	// 40等级条件
	public string	condition = string.Empty;
	// (null)解锁出现条件
	public string	award_icon = string.Empty;
	// Professions/warrior_reborn/warrior_macague奖励职业图片
	public string	award_desc = string.Empty;
	// (null)奖励描述
	public string	award_type = string.Empty;
	// 3（空）奖励类型
	public string	attrib = string.Empty;
	// (空)(0.0,0.0,0.0,0.0)主角属性
}
