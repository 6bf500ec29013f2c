using System;

/// <summary>
/// Pet battle skill row; cast_time is a float.
/// </summary>
[Serializable]
public class pet_battle_skill_config {
	public int	id = 1;
	// 编号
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
	public string	effect_value = string.Empty;
	// （空）技能作用值
	public float	param_value1 ;
	// 参数
	public float	param_value2 ;
	// 参数
	public float	param_value3 ;
	// 参数
	public float	cast_time ;
	// 施放时间
}
