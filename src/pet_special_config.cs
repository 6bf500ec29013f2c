using UnityEngine;
using System;

/// <summary>
/// Pet special row; gold_effect_rate defaults to 0, which gives no gold bonus.
/// </summary>
[Serializable]
public class pet_special_config {
	public int	id = 1;
	// 编号
	public string	name = @"[name]";
	// 宠物名称
	public string	descripition = @"[descripition]";
	// 宠物描述
	public string	icon = @"[icon]";
	// 宠物图标
	public int	buff_id = 1;
	// 附带BUFF
	public int	skill_id = 1;
	// 附带技能ID
	public int	skill_level = 1;
	// 技能等级](技能参数(id,技能id,技能等级)
	public float	param_value1 ;
	// 参数
	public float	param_value2 ;
	// 参数
	public float	param_value3 ;
	// 参数
	public float	gold_effect_rate ;
	// 金币加成比率
}
