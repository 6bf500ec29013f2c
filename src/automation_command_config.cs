using System;

/// <summary>
/// Automation command; wait_time is a float delay applied before the command runs.
/// </summary>
[Serializable]
public class automation_command_config {
	public int	id ;
	// 指令编号
	public int	command_type ;
	// 指令类型
	public int	interrput ;
	// 是否中断
	public string	name = string.Empty;
	// 名称描述
	public string	description = string.Empty;
	// 指令描述
	public string	log_content = string.Empty;
	// 日志内容
	public string	command_string = string.Empty;
	// 指令字段内容
	public string	condition = string.Empty;
	// 条件
	public float	wait_time = 1f;
	// 执行前等待时间
}
