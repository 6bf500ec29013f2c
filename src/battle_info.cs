/*
 * Serializable battle record. id starts at 1, the other ints at 0, and the strings empty rather
 * than null.
 */
using System;

[Serializable]
public class battle_info
{
	public int id = 1;
	public int stage_id;
	public int character_id;
	public string start_time = string.Empty;
	public int power;
	public int is_boss;
	public int helper_id;
	public string buff_id_array = string.Empty;
	public string battle_arg = string.Empty;

	public battle_info(){
	}
}
