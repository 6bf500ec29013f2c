/*
 * Serializable guild tech row that pairs a skill_id, whose skill_level starts at 1, with a module
 * effect whose value starts at 1.0.
 */
using System;
using UnityEngine;


[Serializable]
public class guild_tech_config
{
	public int id;
	public int skill_id;
	public int skill_level = 1;
	public string name = string.Empty;
	public string icon = string.Empty;
	public string decription = string.Empty;
	public int module = 1;
	public int module_effect = 1;
	public float module_effect_value = 1.0f;
	public string cost = string.Empty;
	public string condition = string.Empty;
}
