using System;

/// <summary>
/// Spawn row for each demon space wave.
/// </summary>
[Serializable]
public class demon_space_spwan_config {
	public int	id = 1;
	// 编号
	public int	boss_career = 1;
	// 0BOSS职业
	public int	difficult = 1;
	// 难度
	public int	wave = 1;
	// 1701波次
	public int	type = 1;
	// 1刷怪类型
	public string	spawn_id = @"1";
	// （召唤ID）
	public int	spawn_num = 1;
	// 1召唤第一只时间
	public int	spawn_next_num = 1;
	// 行为序列之中最高对这个目标的仇恨值
}
