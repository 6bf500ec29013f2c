using UnityEngine;
using System;

/// <summary>
/// Rune row; the four param_value floats default to 0.
/// </summary>
[Serializable]
public class rune_config {
	public int	id = 1;
	// 编号
	public string	name = @"[name]";
	// 名称
	public string	descripition = @"[descripition]";
	// 描述
	public string	icon = @"[icon]";
	// 图标
	public int	type = 1;
	// 永久型>=相应次数
	public int	level = 1;
	// 等级
	public string	cost = string.Empty;
	// (空)熔炼需求
	public string	condtion = string.Empty;
	// (空)镶嵌条件
	public float	param_value1 ;
	// 参数
	public float	param_value2 ;
	// 参数
	public float	param_value3 ;
	// 参数
	public float	param_value4 ;
	// 参数
	public int	skillid = 1;
	// 符文技能
	public int	order = 1;
	// 符文排序
}
