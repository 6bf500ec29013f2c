/*
 * Holds guild limits and costs: application cap, creation cost, train count, daily activity cap,
 * co-leader cap, leader replacement thresholds, and guild stage point totals.
 */
using UnityEngine;
using System;

[Serializable]
	public class guild_setting {
	public int	max_application = 50;
		// 申请上限
	public int	create_guild_money = 200;
		// 创建公会花费
	public int	train_count = 10;
		// 可通天塔层数
	public int	max_daily_activity = 800;
		// 活跃度上限
	public int	max_co_leader = 5;
		// 副会长数量上限
	public int	capture_leader_offline_day = 30;
		//公会带领者离线XX天可以被会长替换
	public int	capture_leader_top_member = 3;
		//战斗力排名前XX的公会成员可以被会长替换
	public int	guild_stage_total_point = 10000;
		//公会boss积分100%通关
	public int	guild_stage_member_point = 100;
		//公会boss每次消耗积分
}
