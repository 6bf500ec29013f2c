using UnityEngine;
using System;

/// <summary>
/// Row of a guild trial award; the time and loot strings default to empty rather than null, so a
/// blank cell never leaves a null reference.
/// </summary>
[Serializable]
	public class guild_train_award_info {
	public int	id ;
		// 编号
	public int	train_id ;
		// 试练编号
	public int	guild_id = 1;
		// 公会编号
	public int	character_id = 1;
		// 主角编号
	public int	friend_id = 1;
		// 好友编号
	public string	start_time = string.Empty;
		// 开始时间(null)
	public string	end_time = string.Empty;
		// 结束时间(null)
	public string	friend_loot = string.Empty;
		// 友方奖励(null)
}
