/*
 * Serializable guild application record with the applicant's display fields. guild_id,
 * character_id and career start at 1, the other ints at 0, and the strings empty.
 */
using System;

[Serializable]
public class guild_received_application_info
{
	public int id;
	public int guild_id = 1;
	public int character_id = 1;
	public string request_time = string.Empty;
	public string guild_name = string.Empty;
	public string character_name = string.Empty;
	public string avatar = string.Empty;
	public int career = 1;
	public int is_vip;
	public int reborn;
	public int battle_power;
	public int raw_level;
	public string last_online = string.Empty;
}
