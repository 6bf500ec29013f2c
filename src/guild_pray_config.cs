/*
 * Serializable prayer row of integer rewards, with id 1 and an empty cost string.
 */
using System;
using UnityEngine;


[Serializable]
public class guild_pray_config
{
	public int pray_prgress;
	public int activity;
	public int guild_money;
	public int contribution;
	public int id = 1;
	public string cost = string.Empty;
}
