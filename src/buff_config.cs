using System;

/// <summary>
/// Buff row; a non-empty effect asks for a visual effect.
/// </summary>
[Serializable]
public class buff_config {
	public int	id = 1;
	// 编号
	public string	name = @"[name]";
	// 名称
	public string	descripition = @"[descripition]";
	// 描述
	public string	icon = @"[icon]";
	// 图标
	public string	effect = string.Empty;
	// （非空需要特效）特效
	public int	buff_type = 1;
	// 增益减益
	public int	buff_display = 1;
	// debuff显示
	public int	last_time = 1;
	// 7200000持续时间
}
