using System;

/// <summary>
/// Stage row; interval is in microseconds, per its note.
/// </summary>
[Serializable]
public class stage_config {
	public int	id = 1;
	// 编号
	public string	name = @"[name]";
	// 关卡名称
	public int	type_enum = 1;
	// 0关卡分类
	public int	chapter_id = 1;
	// 1章节编号
	public string	map = @"map";
	// 地图
	public int	map_id = 1;
	// 1001地图编号
	public int	level = 1;
	// 1角色等级要求
	public int	reborn = 1;
	// 调用新逻辑时使用
	public int	progress = 1;
	// 1关卡进度指数
	public int	bossid = 1;
	// 1BOSS编号
	public string	rule = string.Empty;
	// 为空关卡胜利条件
	public int	power = 1;
	// 1推荐战士
	public int	exp = 1;
	// 1000000000000胜利奖励经验
	public int	gold = 1;
	// 10000000胜利奖励金币
	public int	interval = 1;
	// 30000000生成时间间隔（us）
	public int	equip_loot = 1;
	// 0胜利奖励装备
	public int	monster_level = 1;
	// 0怪物等级
	public string	monster_type = @"1";
	// 1（怪物类型）怪物类型
	public string	monster_number = @"1";
	// 1（怪物数量）怪物数量
	public string	unlock_message = string.Empty;
	// （空）解锁提示
}
