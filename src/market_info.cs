/*
 * Serializable market slot record. Every integer except sold starts at 1, discount starts at 1,
 * and both refresh times start as empty strings.
 */
using System;
using UnityEngine;


[Serializable]
public class market_info
{
	public int sold;
	public int id = 1;
	public int character_id = 1;
	public int slot = 1;
	public int item_id = 1;
	public int item_num = 1;
	public int group_type = 1;
	public int market_id = 1;
	public int price_type = 1;
	public int price = 1;
	public float discount = 1f;
	public string refresh_time = string.Empty;
	public string auto_refresh_time = string.Empty;
}
