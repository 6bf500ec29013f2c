using UnityEngine;
using System;

/// <summary>
/// Row of a guild stage record; without an explicit id the id stays 0 while every other number
/// starts at 1.
/// </summary>
[Serializable]
	public class guild_stage_info {
	public int	id ;
		// 编号
	public int	guild_id = 1;
		// 公会编号
	public int	stage_id = 1;
		// 关卡编号
	public int	stage_prgress = 1;
		// 关卡进度
	public string	start_time = string.Empty;
		// 带领者刷新时间
}
