/*
 * Describes one activity as serializable fields: display text and picture, a link, the UI panel
 * and argument to open, a button name and condition, start, expiry and visibility windows held as
 * text, and countdown and task-filter values.
 */
using System;

[Serializable]
public class activity_config {
	public int	id = 1;
	// 1000编号
	public int	type_enum ;
	// 0
	public string	picurl = @"[picurl]";
	// 1000[picurl]
	public string	name = @"[name]";
	// 1000[name]
	public string	description = @"[desc]";
	// 1000,2000
	public string	url = @"www.game-portal.example";
	/// <summary>
	/// ui_panel and ui_panel_arg have no initializer, so they start at 0.
	/// </summary>
	public int	ui_panel ;
	public int	ui_panel_arg ;
	public string	func_button_name = string.Empty;
	// A,B
	public string	func_button_condition = string.Empty;
	// AC(6,非模块判断,CO,=,1)
	public string	starttime = string.Empty;
	// 1	1900-01-01 00:00:00活动开始时间
	public string	expiretime = string.Empty;
	// 1	1900-01-01 00:00:00
	public string	visible_start_time = string.Empty;
	// 1	1900-01-01 00:00:00
	public string	visible_end_time = string.Empty;
	// 1	1900-01-01 00:00:00
	public string	rules = string.Empty;
	// null活动规则
	public int	use_count_down;
	// 1是否按倒计时结束
	public int	count_down ;
	public int	task_filter ;
	// 任务过滤
}
