/*
 * Describes one tower stage: tower level, sub-level, difficulty, the stage to unlock and a loot
 * string.
 */
using UnityEngine;
using System;

[Serializable]
public class sky_tower_config {
	public int	id = 1;
	public int	tower_level = 1;
	// 1通天塔层级
	public int	sub_level = 1;
	// 1小关卡
	public int	difficult = 1;
	// 1难度
	public int	unlock_stage = 1;
	// 1解锁关卡
	public string	loot = @"1";
	// 胜利掉落金币
}
