/*
 * Serializable ladder-challenge state. Every int, including id and the four match_id slots, starts
 * at 0, and both strings start empty.
 */
using System;

[Serializable]
public class character_challenge_info
{
	public int id;
	public string last_refersh_time = string.Empty;
	public string battle_power_adjust = string.Empty;
	// 天梯积分
	public int ladder_score;
	// 天梯等级
	public int ladder_level;
	// 胜利次数
	public int win_counts;
	// 挑战次数
	public int challenge_counts;
	// 排名
	public int rank;
	// 匹配队列id
	public int match_id_1;
	public int match_id_2;
	public int match_id_3;
	public int match_id_4;
	// 最近领取天梯奖励的赛季编号
	public int last_ladder_award_id;
}
