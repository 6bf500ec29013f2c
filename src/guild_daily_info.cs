/*
 * Serializable daily guild state. All ints start at 0 and last_refersh_time starts empty.
 */
using System;

[Serializable]
public class guild_daily_info
{
	public int id;
	public int activity;
	public string last_refersh_time = string.Empty;
	public int pray_progress;
}
