using UnityEngine;
using System;

/// <summary>
/// Row of one donation; the three activity and money fields start at 0, so a blank cell grants
/// nothing.
/// </summary>
[Serializable]
	public class guild_donate_info {
	public int	id ;
		// 编号
	public int	request_id ;
		// 求助编号
	public int	num ;
		// 捐赠数
	public int	guild_activity ;
		// 公会活跃数
	public int	guild_money ;
		// 公会建设数
	public int	member_activity ;
		// 个人活跃数
	public int	guild_id = 1;
		// 公会编号
	public int	character_id = 1;
		// 主角编号
	public string	last_refresh_time = string.Empty;
		// 刷新时间(null)
}
