/*
 * Describes one gift: icon, name and description keys, gold and diamond amounts defaulting to 0,
 * item, cost and condition strings each defaulting to (1,20), and a type.
 */
using System;

[Serializable]
public class gift_config {
	public int	id = 1;
	// 1000奖励号
	public string	icon = @"[icon]";
	// Reward/Icon/archievement_story171
	public string	name = @"[giftname]";
	// [giftname]
	public string	description = @"[giftdesc]";
	// [giftdesc]
	public int	gold ;
	// 1000000000000奖励金币
	public int	diamond ;
	// 2000000000000奖励钻石
	public string	items = @"(1,20)";
	// (1,20)（公式计算）道具（和养成模块一样）
	public string	cost = @"(1,20)";
	// (1,20)（公式计算）返点（spend_type，出售价格）
	public string	condition = @"(1,20)";
	// (1,20)（公式计算）活动开始时间_结束时间_活动触发时间
	public int	type ;
	// 1奖励类型
}
