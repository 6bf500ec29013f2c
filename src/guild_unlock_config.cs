/*
 * Serializable row of four integers for one guild unlock entry.
 */
using System;
using UnityEngine;


[Serializable]
public class guild_unlock_config
{
	public int id;
	public int guild_level;
	public int member_level;
	public int member_progress;
}
