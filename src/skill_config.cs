using System;

/// <summary>
/// Skill row; type tells active from passive.
/// </summary>
[Serializable]
public class skill_config {
	public int	id = 1;
	// 技能编号
	public string	name = @"[name]";
	// 技能名称
	public string	descripition = @"[descripition]";
	// 技能描述
	public string	icon = @"[icon]";
	// 图标位置
	public int	career = 1;
	// 职业
	public int	type = 1;
	// 主动被动
}
