using UnityEngine;
using System;

/// <summary>
/// Same fields as lb_battle_power_info, in the same order.
/// </summary>
[Serializable]
	public class lb_stage_info {
	public int	id ;
		// Sid
	public int	is_vip ;
		// 10000001更新皮肤
	public int	reborn ;
		// 0星魂代表转生数
	public int	order = 1;
		// 排名
	public string	avatar_url = @"[avatar_url]";
		// 圆形头像 注意图片格式，有的图片是变量，需运营确认图片格式可变，或者需要相同格式
	public int	character_id = 1;
		// 1001角色ID
	public string	name = @"[name]";
		// 大人物角色名
	public int	career = 1;
		// profession职业10001、10002、10003
	public int	battle_power = 1;
		// 80000战斗力
	public int	level = 1;
		// 60等级
	public int	stage = 1;
		// 1002004卷一第二章第四关
	public int	tower = 1;
		// 0通天塔
	public int	ladder_level = 1;
		// 1天界等级
	public int	ladder_score = 1;
		// 1510天界积分
}
