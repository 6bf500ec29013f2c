/*
 * Holds friend tuning: help buff ids, a VIP gift multiplier, friend and request caps, help
 * incomes, notification buff ids, a diamond price and four relationship point thresholds.
 */
using UnityEngine;
using System;

[Serializable]
	public class friend_setting {
	/// <summary>
	/// The relationship thresholds rise in order by default: 1500, 3000, 6000, 10000.
	/// </summary>
	public int	friend_help_buff_id = 1;
		// 好友助战奖励（好友副本）
	public int	friend_super_help_buff_id = 2;
		// 好友助战奖励（好友副本）
	public float	vip_gift_rate = 1.3f;
		// VIP额外好友进度系数
	public int	friend_max = 50;
		// 好友上限
	public int	friend_request_max = 500;
		// 好友申请上限
	public int	friend_help_income = 10;
		// 友情获得
	public int	friend_super_help_income = 50;
		// 超级助战获得友情
	public int	normal_increase_buff_id = 3;
		// 好感度提升通知（普通赠送）
	public int	diamond_increase_buff_id = 4;
		// 好感度提升通知（钻石赠送）
	public int	friend_super_help_diamond_price = 50;
		// 获得友情点（钻石）
	public int	relationship_point_lv1 = 1500;
		// 好感度等级1！
	public int	relationship_point_lv2 = 3000;
		// 好感度等级2！
	public int	relationship_point_lv3 = 6000;
		// 好感度等级3！
	public int	relationship_point_lv4 = 10000;
		// 好感度等级4！
}
