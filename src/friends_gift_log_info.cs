/*
 * Serializable gift log entry with send and receive times stored as strings; the ids and type
 * start at 1.
 */
using System;
using UnityEngine;


[Serializable]
public class friends_gift_log_info
{
	public int id;
	public int taken;
	public int my_character_id = 1;
	public int target_character_id = 1;
	public int type = 1;
	public string send_time = string.Empty;
	public string receive_time = string.Empty;
	public int gift_id = 1;
}
