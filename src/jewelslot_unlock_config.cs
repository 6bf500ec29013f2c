using UnityEngine;
using System;

/// <summary>
/// Jewel slot unlock row; slot_cost is a string.
/// </summary>
[Serializable]
public class jewelslot_unlock_config {
	public int	id = 1;
	// 编号
	public int	slot_num = 1;
	// 解锁编号
	public int	level = 1;
	// 解锁等级
	public int	reborn = 1;
	// 解锁转生
	public string	slot_cost = @"1";
	// 解锁消耗
}
