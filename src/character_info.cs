/*
 * Serializable character record with non-zero defaults. id, career, level, raw_level and
 * battle_power start at 1, profession at 101 and stage at 101001. The time strings start at "0" or
 * empty.
 */
using System;

[Serializable]
public class character_info
{
	public int id = 1;
	public string access_token = "0";
	public int account_id;
	/// <summary>
	/// avatar, name and guild_name start as bracketed placeholder text, so a test for an empty
	/// string will not detect an unset value.
	/// </summary>
	public string avatar = "[avataricon]";
	public string name = "[noname]";
	public int race;
	public int career = 1;
	public int profession = 101;
	public int level = 1;
	public int raw_level = 1;
	public int reborn;
	public int battle_power = 1;
	public int exp;
	public int gold;
	public int diamond;
	public int friend_money;
	public int melting_money;
	public int spread_money;
	public int arena_money;
	public int guild_id;
	public string guild_name = "[guild_name]";
	public int map;
	public int stage = 101001;
	public int progress;
	public int is_vip;
	public int frozen;
	public string create_time = "0";
	public string last_online = "0";
	public string vip_expire_time = "0";
	public string vip_start_time = string.Empty;
	public string tips_sync_time = string.Empty;

	public character_info(){
	}
}
