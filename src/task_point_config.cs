using System;

/// <summary>
/// Awards granted when the task point total reaches point.
/// </summary>
[Serializable]
public class task_point_config {
	public int	id ;
	// 编号
	public int	point ;
	// 积分要求
	public string	award = string.Empty;
	// 奖励
}
