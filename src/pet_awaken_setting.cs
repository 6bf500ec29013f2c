using System;
using UnityEngine;

/// <summary>
/// The *_limit fields are the level and star needed before awakening; level_max and star_max are
/// the caps after it.
/// </summary>
[Serializable]
	public class pet_awaken_setting {
	public int	reborn_limit = 2;	//转生限制
	public int	level_limit = 100;	//等级限制
	public int	star_limit = 5;	//星级限制
	public int	fragment_item_id = 390002;	//碎片ID
	public int	fragment_cost = 100;	//觉醒需要游魂碎片数量
	public int	level_max = 140;	//等级上限
	public int	star_max = 7;	//星级上限
}
