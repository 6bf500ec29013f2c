/*
 * Serializable offline-result record. id starts at 1, start_time empty, and every other field at
 * 0.
 */
using System;

[Serializable]
public class battle_offline_info
{
	public int id = 1;
	public int offline_time;
	public int equip_total;
	public int equip_sold;
	public int gold;
	public int exp;
	public string start_time = string.Empty;
}
