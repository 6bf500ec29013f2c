using System;

/// <summary>
/// Skill parameter row; buff is an id where 0 means no buff, since the field has no set default.
/// </summary>
[Serializable]
public class skill_parameter_config {
	public int	id = 1;
	// 编号
	public int	skill_id = 1;
	// 技能编号
	public string	name = @"[name]";
	// 技能名称
	public int	level = 1;
	// 技能等级
	public float	cd = 1f;
	// 释放CD
	public float	cast_range = 1f;
	// 释放距离
	public float	sing_time = 1f;
	// 施法时间
	public int	buff ;
	// 技能添加buffID
	public float	link_value ;
	// 技能附加效果参数
	public float	check_range = 1f;
	// 碰撞范围
	public int	check_angle = 1;
	// 碰撞角度
	public int	damage_type = 1;
	// 伤害类型
	public string	mod_value = string.Empty;
	// （空）技能作用值
}
