using UnityEngine;
using System;

/// <summary>
/// Task row; pre_task_id defaults to 1, while its note shows -1 as the no-predecessor value.
/// </summary>
[Serializable]
public class task_config {
	public int	id ;
	// 1000编号
	public int	type = 1;
	// 1001任务类型（主线、支线、游戏指导）
	public string	name = @"[taskname]";
	// 1002任务名称
	public string	icon = @"[icon]";
	// 1003图标
	public int	level = 1;
	// 【空】要求等级
	public string	task_desc = @"[task_desc]";
	// 1004，
	public int	condition_type = 1;
	// 1001任务条件类型
	public int	condition_num = 1;
	// 10000000条件数量
	public string	condition = string.Empty;
	// 【空】条件（加通用）
	public string	award_desc = @"[award_desc]";
	// 1005，
	public int	item_id = 1;
	// 1001物品类型
	public int	item_num = 1;
	// 10000000物品数量
	public string	award = string.Empty;
	// 【空】奖励
	public string	cost = string.Empty;
	// 【空】消费
	public int	pre_task_id = 1;
	// -1前序任务ID
	public int	pre_condition_task_id = 1;
	// -1前序任务条件ID
	public int	has_time_limit;
	// 0有时间限制
	public int	point = 1;
	// 100任务积分
	public int	order = 1;
	// 1排序
	public int	ui_layer = 1;
	// 0触发弹框类型
	public int	ui_layer_arg = 1;
	// 111触发ID
	public string	limit_time = string.Empty;
	// 【空】触发时间段
}
