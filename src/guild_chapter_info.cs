using UnityEngine;
using System;

/// <summary>
/// Row of a guild chapter record; reset starts at 0, so a new row counts no resets yet.
/// </summary>
[Serializable]
	public class guild_chapter_info {
	public int	id ;
		// 编号
	public int	reset ;
		// 该角色在该章节的重置次数
	public int	guild_id = 1;
		// 公会编号
	public int	chapter = 1;
		// 章节
	public int	current_stage = 1;
		// 当前关卡
	public string	clear_time = string.Empty;
		// 通关时间
}
