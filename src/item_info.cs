/*
 * Serializable item record. Every int starts at 0 and item_arg starts empty.
 */
using System;

[Serializable]
public class item_info
{
	public int id;
	public int item_id;
	public int character_id;
	public string item_arg = string.Empty;
	public int amount;
	public int bag;
	public int part;

	public item_info(){
	}
}
