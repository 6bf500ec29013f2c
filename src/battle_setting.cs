/*
 * Holds battle tuning numbers: boss fury timing and buff values, quick-battle buff and time
 * grants, and the highest stage allowed for quick battle.
 */
using UnityEngine;
using System;

[Serializable]
	public class battle_setting {
	public int	boss_fury_time = 90;
		// 爆发BOSS时间
	public int	boss_fury_buff = 24;
		// 爆发BOSS计时器
	public int	boss_fury_buff_inverval = 15;
		// BOSS愤怒时间计数器
	public int	quick_battle_buff = 22;
		// 快速战斗buff
	public int	quick_battle_base_time = 120;
		//初始送2小时
	public int	quick_battle_extra_time = 120;
		//看广告额外送2小时
	public int	max_stage_level = 320;
		// 可以快速战斗的最高关卡
}
