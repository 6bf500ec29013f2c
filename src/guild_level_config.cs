/*
 * Serializable guild level row; member_max starts at 50 and epic_member_max at 10.
 */
using System;
using UnityEngine;


[Serializable]
public class guild_level_config
{
	public int activity;
	public int id = 1;
	public int member_max = 50;
	public int epic_member_max = 10;
}
