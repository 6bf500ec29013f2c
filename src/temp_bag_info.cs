/*
 * Serializable temporary-bag item record. item_instance_id starts at 1, every other int at 0, and
 * item_arg empty.
 */
using System;

[Serializable]
public class temp_bag_info
{
	public int id;
	public int item_id;
	public int character_id;
	public string item_arg = string.Empty;
	public int amount;
	public int item_instance_id = 1;
	public int source;

	public temp_bag_info(){
	}
}
