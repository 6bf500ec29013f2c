using UnityEngine;
using System;

/// <summary>
/// Equipment slot upgrade row; upgrade_cost is a string.
/// </summary>
[Serializable]
public class equipslot_upgrade_config {
	public int	id = 1;
	// 编号
	public int	grade = 1;
	// 进阶阶数
	public int	levellimit = 1;
	// 进阶等级
	public int	career = 1;
	// （0,1,2,3）职业
	public int	part = 1;
	// 部位
	public int	effect_type = 1;
	// 效果类型
	public int	effect_value = 1;
	// 效果值
	public string	upgrade_cost = @"1";
	// 升级消耗
}
