using System;

/// <summary>
/// Sign-in row; vip_num is the amount for VIP players, set next to the normal num.
/// </summary>
[Serializable]
public class signin_config {
	public int	id ;
	// 编号
	public string	date = @"2016-10-01 0:00:00";
	// 日期
	public int	type = 1;
	// 类型
	public int	day = 1;
	// 天数
	public int	awardtype = 1;
	// 奖励类型
	public int	awardid = 1;
	// 奖励编号
	public int	num = 1;
	// 一般奖励数量
	public int	vip_num = 1;
	// vip必须数量
	public string	description = @"[signindesc]";
	// 描述
}
