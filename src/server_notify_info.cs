/*
 * Serializable notification record. notify_enum starts at 1, the other ints at 0, and the three
 * strings empty.
 */
using System;

[Serializable]
public class server_notify_info
{
	public int id;
	public int character_id;
	public int guild_id;
	public int notify_enum = 1;
	public string start_time = string.Empty;
	public string expire_time = string.Empty;
	public string content = string.Empty;

	public server_notify_info(){
	}
}
