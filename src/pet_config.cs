using UnityEngine;
using System;

/// <summary>
/// Pet row linking attribute, special and skill ids.
/// </summary>
[Serializable]
public class pet_config {
	public int	id = 1;
	// 编号
	public string	name = @"[name]";
	// 宠物名称
	public string	descripition = @"[descripition]";
	// 宠物描述
	public string	icon = @"[icon]";
	// 宠物图标
	public int	rare = 1;
	// 品阶
	public int	race = 1;
	// 种族
	public int	unlock_level = 1;
	// 解锁等级
	public int	career = 1;
	// 职业
	public int	type = 1;
	// 0通常宠物
	public int	model = 1;
	// 模型
	public int	model_awaken = 1;
	// （空）觉醒模型
	public int	attrib_id = 1;
	// 宠物属性ID
	public int	special_id = 1;
	// 宠物特技ID
	public int	skill_1_id = 1;
	// 技能1ID
	public int	skill_2_id = 1;
	// 技能2ID
	public int	skill_3_id = 1;
	// 技能3ID
	public int	master_skill_id = 1;
	// 宠物专精技能ID
}
