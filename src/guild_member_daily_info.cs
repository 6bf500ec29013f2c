/*
 * Serializable daily guild-member record. guild_id and character_id start at 1, activity at 0, and
 * last_refersh_time empty.
 */
using System;

[Serializable]
public class guild_member_daily_info
{
	public int id;
	public int guild_id = 1;
	public int character_id = 1;
	public int activity;
	public string last_refersh_time = string.Empty;
}
