using UnityEngine;
using System;

/// <summary>
/// Each *_rank float holds a ten-thousandths share; per the notes, a stored 453 means 4.53%.
/// </summary>
[Serializable]
public class today_leader_board_info {
	public int	id ;
	// Sid
	public int	battle_power ;
	// 宗主火花
	public float	battle_power_rank ;
	// 4.53宗主火花排名(万分位),配置为453
	public int	stage_progress ;
	// 恒界之门火花
	public int	ladder_score ;
	// 天界积分
	public float	ladder_rank ;
	// 4.53天界积分排名(万分位),配置为453
	public int	tower;
	// 面貌之塔火花
	public float	tower_rank ;
	// 4.53面貌之塔排名(万分位),配置为453
	public int	guild_battle_power;
	// 舰队火花
	public float	guild_battle_power_rank ;
	// 4.53舰队火花排名(万分位),配置为453
	public float	stage_progress_rank ;
	// 4.53恒界之门排名(万分位),配置为453
}
