/*
 * Holds pet adventure prices and caps: double-income, reroll and quick-finish prices, pets sent at
 * once, free refreshes, hourly pet income and daily adventure limits, each cap with a higher VIP
 * value.
 */
using System;
using UnityEngine;

[Serializable]
	public class pet_adventure_setting {
	public int	double_income_price = 50;	//双倍奖励价格(50)
	public int	reroll_price = 100;	//刷新宠物价格(100)
	public int	quiick_finish_price = 30;	//快速完成价格(30)
	public int	adventure_count_one_time = 8;	//8个宠物能同时出发
	public int	vip_adventure_count_one_time = 12;	//VIP同时出发数量
	public int	adventure_refresh_count = 11;	//每日免费刷新宠物数量
	public int	vip_adventure_refresh_count = 15;	//VIP等级免费刷新宠物数量
	public int	pet_exp_per_hour = 290;	//每个宠物每小时带来的金币
	public int	daily_max_adventure_count = 32;	//一天最多孤独时间
	public int	vip_daily_max_adventure_count = 100;	//一天最多孤独时间（VIP用户）
}
