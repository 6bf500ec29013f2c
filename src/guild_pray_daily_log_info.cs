using UnityEngine;
using System;

/// <summary>
/// Row of a daily prayer log; its fields match guild_pray_log_info one for one, so a change to one
/// row type should be made in both.
/// </summary>
[Serializable]
	public class guild_pray_daily_log_info {
	public int	id ;
		// 编号
	public int	guild_id = 1;
		// 公会编号
	public int	character_id = 1;
		// 主角编号
	public int	pray_type = 1;
		// 祈祷方式
	public int	activity = 1;
		// 奖励
	public string	event_time = string.Empty;
		// 时间(null)
}
