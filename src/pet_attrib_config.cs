/*
 * Gives a base attribute value for one attribute type at one level.
 */
using UnityEngine;
using System;

[Serializable]
public class pet_attrib_config {
	public int	id = 1;
	// 编号
	public int	attrib_type = 1;
	// 1属性类型
	public int	level = 1;
	// 等级
	public float	base_value = 1f;
	// 1000000000000基础属性
}
