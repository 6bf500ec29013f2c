/*
 * Serializable cutscene row; stage_progress starts at 1, and the text, background, music,
 * condition and award fields start empty.
 */
using System;
using UnityEngine;


[Serializable]
public class cutscene_config
{
	public int id;
	public int begin_timing;
	public int timing;
	public int stage_progress = 1;
	public string description = string.Empty;
	public string bg = string.Empty;
	public string bgm = string.Empty;
	public string condition = string.Empty;
	public string award = string.Empty;
}
