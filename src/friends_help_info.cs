/*
 * Serializable help record between two character ids; income_type and status start at 1.
 */
using System;
using UnityEngine;


[Serializable]
public class friends_help_info
{
	public int id;
	public int my_character_id;
	public int target_character_id;
	public int stage_id;
	public string award = string.Empty;
	public string start_time = string.Empty;
	public int income_type = 1;
	public int status = 1;
}
