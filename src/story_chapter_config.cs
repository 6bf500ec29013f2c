/*
 * Serializable chapter row; chapter_name starts as "0", and the condition, background, text and
 * loot strings start empty.
 */
using System;
using UnityEngine;


[Serializable]
public class story_chapter_config
{
	public int cutscene_id;
	public int id = 1;
	public string chapter_name = "0";
	public string condition = string.Empty;
	public string bg = string.Empty;
	public string bg_locked = string.Empty;
	public string bg_back = string.Empty;
	public string locked_text = string.Empty;
	public string unlocked_text = string.Empty;
	public string loot = string.Empty;
}
