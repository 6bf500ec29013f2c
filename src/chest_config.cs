/*
 * Describes a chest: sub_pack and pet_egg ints defaulting to 0, a loot string, and an animation
 * panel name.
 */
using UnityEngine;
using System;

[Serializable]
public class chest_config {
	public int	id = 1;
	// 编号
	public int	sub_pack ;
	// 子背包
	public int	pet_egg ;
	// 宠物蛋
	public string	loot = string.Empty;
	// (4001,1)loot_index,sequence查找
	public string	anim_panel = string.Empty;
	// null-1-2
}
