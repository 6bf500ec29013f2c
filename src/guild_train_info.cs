/*
 * Serializable training record. guild_id, character_id and friend_id start at 1, while train_id,
 * stage and duration start at 0.
 */
using System;

[Serializable]
public class guild_train_info
{
	public int id;
	public int guild_id = 1;
	public int train_id;
	public int character_id = 1;
	public int stage;
	public int duration;
	public string loot = string.Empty;
	public int friend_id = 1;
	public string start_time = string.Empty;
}
