/*
 * Serializable scenario row keyed by cutscene_id and index, with paired avatar and emoji slot
 * fields. Both emoji positions and frame_style start at 1.
 */
using System;
using UnityEngine;


[Serializable]
public class scenario_config
{
	public int id;
	public int cutscene_id;
	public int index;
	public string avatar_slot_1 = string.Empty;
	public string avatar_slot_2 = string.Empty;
	public string emoji_slot_1 = string.Empty;
	public string emoji_slot_2 = string.Empty;
	public int emoji_pos_1 = 1;
	public int emoji_pos_2 = 1;
	public string speaker = string.Empty;
	public string content = string.Empty;
	public int frame_style = 1;
	public string effects = string.Empty;
	public string bgm = string.Empty;
	public string se = string.Empty;
}
