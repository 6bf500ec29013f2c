/*
 * Sets the level that unlocks each of three skill slots: 1, 12 and 13.
 */
using UnityEngine;
using System;

[Serializable]
	public class skill_slot_unlock_setting {
	public int	skill_slot_1_unlock_level = 1;
		// skill_slot_1_unlock_level
	public int	skill_slot_2_unlock_level = 12;
		// skill_slot_2_unlock_level
	public int	skill_slot_3_unlock_level = 13;
		// skill_slot_3_unlock_level
}
