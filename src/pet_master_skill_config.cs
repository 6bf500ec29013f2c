using UnityEngine;
using System;

/// <summary>
/// Pet master skill row; career is a string, unlike the int career fields elsewhere.
/// </summary>
[Serializable]
public class pet_master_skill_config {
	public int	id = 1;
	// 编号
	public int	pet_id ;
	// 宠物
	public string	name = @"[name]";
	// 宠物名称
	public string	descripition = @"[descripition]";
	// 宠物描述
	public string	icon = @"[icon]";
	// 宠物图标
	public int	skill_id = 1;
	// 附带技能ID
	public int	skill_level = 1;
	// 技能等级](技能参数(id,技能id,技能等级)
	public string	career = string.Empty;
	// (职业参数)[空]职业类型
}
