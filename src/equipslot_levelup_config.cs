using System;

/// <summary>
/// Equipment slot level-up row.
/// </summary>
[Serializable]
public class equipslot_levelup_config {
	public int	id = 1;
	// 1
	public int	level = 1;
	public int	grade = 1;
	// 职业的等级
	public int	career = 1;
	// 职业类型
	public string	levelup_cost = @"1";
	// 消耗
	public string	effect1 = @"1";
	// 头4手，6肩 8腰3肩6下体 12颈、15戒
	public string	effect2 = @"1";
	public string	effect3 = @"1";
	//	1碰撞体形状 2 = 矩形 3 =扇形 4 = 圆形
	public string	effect4 = @"1";
	// 碰撞体大小 rect 矩形大小(长,宽) 角度  radius半径 (最大作用距离)
	public string	effect5 = @"1";
	// 1 can be affected by buff
	public string	effect6 = @"1";
	public string	effect7 = @"1";
	public string	effect8 = @"1";
	public string	effect = @"1";
	//(无用)
}
