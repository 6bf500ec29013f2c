/*
 * Gives a module's daily refresh count, a VIP flag and an extra cost string; num and is_vip start
 * at 0.
 */
using System;

[Serializable]
public class dailyrefresh_config {
	public int	id = 1;
	// 1000系统编号
	public int	module = 1;
	// 1001模块（1游魂市场2荣耀好友3雕像刷新4充能仓库）
	public int	num ;
	// 3次数
	public int	is_vip ;
	// 0是否是vip
	public string	additional_cost = string.Empty;
	// (0,50)(空)附加消耗（vip这一列需要相同）
}
