/*
 * Sets the character level that unlocks each of five pet slots: 1, 20, 30, 50 and 70.
 */
using UnityEngine;
using System;

[Serializable]
	public class pet_slot_unlock_setting {
	public int	pet_slot1_unlock_level = 1;
		// 主角解锁宠物位置1
	public int	pet_slot2_unlock_level = 20;
		// 主角解锁宠物位置2
	public int	pet_slot3_unlock_level = 30;
		// 主角解锁宠物位置3
	public int	pet_slot4_unlock_level = 50;
		// 主角解锁宠物位置4
	public int	pet_slot5_unlock_level = 70;
		// 主角解锁宠物位置5
}
