/*
 * Serializable training row; cost and both loot fields are strings that start empty, and
 * stage_loot starts at 1.
 */
using System;
using UnityEngine;


[Serializable]
public class guild_train_config
{
	public int id;
	public int difficult;
	public int duration;
	public int guild_activity;
	public int guild_money;
	public int contribution;
	public string cost = string.Empty;
	public int stage_loot = 1;
	public string loot = string.Empty;
	public string friend_loot = string.Empty;
}
