/*
 * Holds referral point values for click, game entry, level 20, level 50 and reborn, a stats
 * endpoint URL, and an hourly click limit.
 */
using UnityEngine;
using System;

[Serializable]
	public class spread_setting {
	public int	clickpoint = 1;
		// 点击积分
	public int	entergame = 1;
		// 进入游戏积分
	public int	level20point = 2;
		// 角色达到20级积分
	public int	level50point = 3;
		// 角色达到50级积分
	public int	rebornpoint = 5;
		// 角色转生积分
	public string	url = @"http://203.0.113.10:8081/webcompetition/spread.php";
		// 积分统计后台地址
	public int	limitinhour = 10;
		// 每小时限制点击数
}
