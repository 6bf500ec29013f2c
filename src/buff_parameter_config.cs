using System;

/// <summary>
/// Buff level parameters; stack_max is how many times the buff can stack.
/// </summary>
[Serializable]
public class buff_parameter_config {
	public int	id = 1;
	// 编号
	public int	buff_id = 1;
	// buffID
	public string	name = @"[name]";
	// BUFF名称
	public int	level = 1;
	// 对应技能等级
	public float	duration = 1f;
	// 持续时间
	public int	damage_type ;
	// 伤害分类
	public int	stack_max = 1;
	// 可叠加次数
	public float	stat_value = 1f;
	// 属性增益值（原表：属性公式序列）
	public float	link_value = 1f;
	// buff附加效果参数
	public string	mod_value = @"1";
	// (空)buff前后伤害系数
}
