/*
 * Serializable shop-slot record. Every int starts at 1 and item_attrib starts empty.
 */
using System;

[Serializable]
public class meltingshop_info
{
	public int id = 1;
	public int character_id = 1;
	public int item_proto_id = 1;
	public string item_attrib = string.Empty;
	public int price = 1;
	public int slot = 1;

	public meltingshop_info(){
	}
}
