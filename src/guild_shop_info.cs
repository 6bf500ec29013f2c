/*
 * Serializable guild-shop slot record. guild_id, character_id, slot_id and shop_item_id start at
 * 1, sold at 0, and both refresh times empty.
 */
using System;

[Serializable]
public class guild_shop_info
{
	public int id;
	public int guild_id = 1;
	public int character_id = 1;
	public int slot_id = 1;
	public int shop_item_id = 1;
	public int sold;
	public string last_refresh_time = string.Empty;
	public string auto_refresh_time = string.Empty;
}
