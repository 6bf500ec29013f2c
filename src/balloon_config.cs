/*
 * Holds one row of balloon settings as serializable fields. A new instance starts with empty
 * content and condition, style, weight and timing at 1, and a cooldown of 5.
 */
using System;
using UnityEngine;


[Serializable]
public class balloon_config
{
	public int id;
	public int group;
	public int caster_type;
	public int caster_id;
	public float rate;
	public int timing_arg;
	public float delay;
	public string content = string.Empty;
	public int style = 1;
	public int weight = 1;
	public int timing = 1;
	public float duration = 1f;
	public float group_duration = 1f;
	public float cooldown = 5.0f;
	public string condition = string.Empty;
}
