/*
 * Serializable guild-member record that carries its own name, avatar, career, battle_power and
 * last_online fields beside the guild data. guild_id, character_id, place and career start at 1,
 * the strings empty, and the other ints at 0.
 */
using System;

[Serializable]
public class guild_member_info
{
	public int id;
	public int guild_id = 1;
	public int character_id = 1;
	public int place = 1;
	public int money;
	public int activity;
	public string enter_time = string.Empty;
	public string leave_time = string.Empty;
	public int contribution_total;
	public int contribution_money;
	public int is_vip;
	public int reborn;
	public int battle_power;
	public int raw_level;
	public string name = string.Empty;
	public string avatar = string.Empty;
	public int career = 1;
	public string last_online = string.Empty;
	public int last_get_guild_stage_log_id;
}
