/*
 * Serializable search result row of integer character fields, including last_online and is_vip,
 * plus avatar and name strings that start empty.
 */
using System;
using UnityEngine;


[Serializable]
public class search_result_info
{
	public int id;
	public int career;
	public int reborn;
	public int profession;
	public int level;
	public int raw_level;
	public int battle_power;
	public int is_vip;
	public int last_online;
	public int search_type;
	public string avatar = string.Empty;
	public string name = string.Empty;
}
