/*
 * Serializable friendship record between two character ids, with relationship counters and four
 * time strings that start empty.
 */
using System;
using UnityEngine;


[Serializable]
public class friends_info
{
	public int id;
	public int my_character_id;
	public int target_character_id;
	public int relationship;
	public int relationship_point;
	public string buff_time = string.Empty;
	public string like_time = string.Empty;
	public string send_normal_gift_time = string.Empty;
	public string send_diamond_gift_time = string.Empty;
}
