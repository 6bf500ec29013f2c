/*
 * Serializable skill record with no id field. All seven ints, including the separate pvp rune and
 * slot values, start at 1.
 */
using System;

[Serializable]
public class skill_info
{
	public int character_id = 1;
	public int skill_id = 1;
	public int skill_level = 1;
	public int rune_id = 1;
	public int pvp_rune_id = 1;
	public int slot_id = 1;
	public int pvp_slot_id = 1;

	public skill_info(){
	}
}
