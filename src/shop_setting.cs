/*
 * Holds shop settings: a flag to skip the payment flow, an approved version, a gold exchange time
 * base, lottery and food item ids, and ten-draw prices kept as strings.
 */
using UnityEngine;
using System;

[Serializable]
	public class shop_setting {
	/// <summary>
	/// without_iap has no initializer, so it starts at 0.
	/// </summary>
	public int	without_iap ;
		// 标记不走支付流程用于调试用，上线前务必打上标记==0
	public int	approve_version ;
		//通过审核的版本（coin_shop 显示）
	public int	gold_exchange_base_time = 180;
		// 兑换金币的影响钻石时间基数
	public int	gold_lottery_one = 900001;
		// 非洲酋长头盔（单抽）
	public int	gold_lottery_ten = 900002;
		// 好莱坞探险家（十连）
	public int	diamond_lottery_one = 900003;
		// 招潮董事之屋（单抽）
	public int	diamond_lottery_ten = 900004;
		// 无脸男的套装（十连）
	public int	friend_money_food = 600001;
		// 大海员的军靴（友情食物）
	public int	diamond_food = 600003;
		// 欢迎回家（钻石食物）
	public string	friend_cost_ten = @"288";
		// 十连友情点抽宠价格
	public string	diamond_cost_ten = @"880";
		// 十连钻石抽宠价格
}
