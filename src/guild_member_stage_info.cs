using UnityEngine;
using System;

/// <summary>
/// Row of a member's guild stage record; max_damage holds a share in units of ten-thousandths, so
/// 10000 reads as 100%.
/// </summary>
[Serializable]
	public class guild_member_stage_info {
	public int	id ;
		// 编号
	public int	stage_point ;
		// 关卡积分
	public int	guild_id = 1;
		// 公会编号
	public int	character_id = 1;
		// 主角编号
	public int	stage_id = 1;
		// 关卡编号
	public int	max_damage = 1;
		// 最大伤害百分比万位
	public string	last_refresh_time = string.Empty;
		// 上次刷新时间
	public string	start_time = string.Empty;
		// 开始时间(null)
}
