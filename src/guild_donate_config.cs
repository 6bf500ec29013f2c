/*
 * Serializable donation row of integer limits and rewards; award starts as the string "0".
 */
using System;
using UnityEngine;


[Serializable]
public class guild_donate_config
{
	public int id;
	public int rare;
	public int donate_limit;
	public int request_limit;
	public int guild_activity;
	public int guild_money;
	public int contribution;
	public string award = "0";
}
