/*
 * Serializable equipment-slot record. slot1 to slot4 start at -1 rather than 0, so an unset slot
 * differs from one holding the value 0.
 */
using System;

[Serializable]
public class equipslot_info
{
	public int id;
	public int character_id = 1;
	public int equip_type = 1;
	public int item_id = 1;
	public int level = 1;
	public int grade = 1;
	public int suit = 1;
	public int slot1 = -1;
	public int slot2 = -1;
	public int slot3 = -1;
	public int slot4 = -1;
	public int locked;
	public int slot_num;

	public equipslot_info(){
	}
}
