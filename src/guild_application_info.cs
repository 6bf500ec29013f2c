/*
 * Serializable guild application. id starts at 0, while guild_id and character_id start at 1.
 */
using System;

[Serializable]
public class guild_application_info
{
	public int id;
	public int guild_id = 1;
	public int character_id = 1;
	public string request_time = string.Empty;
	public string guild_name = string.Empty;
}
