using UnityEngine;
using System;

/// <summary>
/// Guild leaderboard row; member_num starts at 0 while member_max starts at 50.
/// </summary>
[Serializable]
	public class lb_guild_info {
	public int	id = 1;
		// 公会Sid
	public int	order = 1;
		// 排名
	public int	activity_today = 1;
		// 今日活跃度
	public int	activity = 1;
		// 历史活跃度
	public int	battle_power = 1;
		// 战斗力
	public int	level = 1;
		// 等级
	public int	guild_id = 1;
		// 130001公会Sid
	public string	guild_name = @"[guild_name]";
		// 炫风战团公会名字
	public string	guild_icon = @"[icon]";
		// 图标路径
	public int	member_num ;
		// 5公会成员
	public int	member_max = 50;
		// 50公会最大成员
}
