using System;

/// <summary>
/// Automation task tree node; children holds the child task ids as a string.
/// </summary>
[Serializable]
public class automation_task_config {
	public int	id ;
	// 编号
	public int	is_root ;
	// 是否根节点
	public int	is_catalog ;
	// 是否目录划分
	public string	name = string.Empty;
	// 名称
	public string	description = string.Empty;
	// 描述
	public string	icon = string.Empty;
	// 图标名称
	public string	children = string.Empty;
	// 子任务集合
	public string	command = string.Empty;
	// 指令
}
