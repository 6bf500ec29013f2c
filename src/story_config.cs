/*
 * Serializable story slot row with chapter, slot and last_slot integers and text fields that start
 * empty.
 */
using System;
using UnityEngine;


[Serializable]
public class story_config
{
	public int slot;
	public int chapter;
	public int last_slot;
	public int id = 1;
	public string pic = string.Empty;
	public string unlock_text = string.Empty;
	public string condition = string.Empty;
}
