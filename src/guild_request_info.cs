using UnityEngine;
using System;

/// <summary>
/// Row of a guild help request; current counts donations already made, and max is the cap it is
/// held against.
/// </summary>
[Serializable]
	public class guild_request_info {
	public int	id ;
		// 编号
	public int	pet_piece_id ;
		// 游魂碎片编号
	public int	guild_id = 1;
		// 公会编号
	public int	character_id = 1;
		// 主角编号
	public int	rare = 1;
		// 稀有度
	public int	max = 1;
		// 求助上限
	public int	current = 1;
		// 已捐赠数
	public string	start_time = string.Empty;
		// 开始时间(null)
	public string	end_time = string.Empty;
		// 持续时间(null)
	public string	last_refresh_time = string.Empty;
		// 上次刷新时间(null)
}
