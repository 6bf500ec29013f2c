using System;

/// <summary>
/// cost defaults to one space, not empty, so any emptiness check must trim first.
/// </summary>
[Serializable]
public class dailycost_config {
	public int	id ;
	// 10000编号
	public string	cost = @" ";
	// (5,20) (空)奖励模块
	public int	times ;
	// 0次数
	public int	module ;
	// 0次数类型
	public int	is_vip ;
	// 0是vip
	public string	condition = @"0";
	// (0)触发条件
	public string	award = @"0";
	// (0)次数奖励
}
