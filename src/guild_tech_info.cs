/*
 * Serializable guild-tech record. skill_level starts at 1, skill_id at 0, and both times empty.
 */
using System;

[Serializable]
public class guild_tech_info
{
	public int id;
	public int guild_id = 1;
	public int skill_id;
	public int skill_level = 1;
	public string unlock_time = string.Empty;
	public string last_upgrade_time = string.Empty;
}
