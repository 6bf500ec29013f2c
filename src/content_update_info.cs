/*
 * Serializable record of update times for several areas, each stored as a string that starts
 * empty. id, character_id and is_global all start at 1.
 */
using System;
using UnityEngine;


[Serializable]
public class content_update_info
{
	public int id = 1;
	public int character_id = 1;
	public int is_global = 1;
	public string update_prototype_time = string.Empty;
	public string update_mail_time = string.Empty;
	public string update_activity_time = string.Empty;
	public string update_guild_time = string.Empty;
	public string update_gift_time = string.Empty;
	public string update_friend_time = string.Empty;
	public string update_daily_time = string.Empty;
}
