/*
 * Records a prototype's name, update time and version text.
 */
using System;

[Serializable]
public class prototype_config {
	public int	id = 1;
	// 1
	public string	name = string.Empty;
	// 原型名称（testman）
	public string	updatetime = string.Empty;
	// 更新时间
	public string	ver = @"0";
	// 0原型版本
}
