/*
 * Holds the text for describing one condition: a base pattern with %enum%, %compare% and %value%
 * placeholders, texts for failed and reached states, one word per comparison kind, and a UI panel
 * and argument.
 */
using System;

[Serializable]
public class condition_desc_config {
	public int	id = 1;
	// 1编号
	public string	enum_name = string.Empty;
	// Active_help_order条件枚举
	public string	base_desc = @"%enum%%compare%%value%";
	// %enum%%compare%%value%基础描述
	public string	failed_desc = string.Empty;
	// 条件未满足描述
	public string	reach_desc = string.Empty;
	// 条件满足描述
	public string	compare_less = @"less";
	// less判断小
	public string	compare_great = @"great";
	// great判断大
	public string	compare_less_equal = @"less_equal";
	// less_equal判断小于等于
	public string	compare_great_equal = @"great_equal";
	// great_equal判断大于等于
	public string	compare_equal = @"equal";
	// equal判断等于
	public string	compare_unequal = @"unequal";
	// unequal判断不等于
	public int	ui_panel = 1;
	// 1ui_panel前往的界面模块
	public int	ui_panel_arg = 1;
	// 101ui_panel_arg界面参数
}
