/*
 * Sets the two gift item ids, the diamond gift's price, and the friend points and relationship
 * points each gift kind grants.
 */
using UnityEngine;
using System;

[Serializable]
	public class friend_gift_setting {
	public int	normal_gift_item = 20001;
		// 普通礼物道具ID
	public int	diamond_gift_item = 20002;
		// 钻石礼物道具ID
	public int	diamond_price = 50;
		// 钻石购买价格
	public int	normal_gift_friend_money = 10;
		// 普通礼物赠送友情点
	public int	diamond_gift_friend_money = 50;
		// 钻石礼物赠送友情点
	public int	normal_gift_relationship_point = 10;
		// 普通礼物赠送好感点
	public int	diamond_gift_relationship_point = 50;
		// 钻石礼物赠送好感点
}
