/*
 * Serializable mail record; title starts as "1", id and character_id start at 1, and the other
 * strings start empty.
 */
using System;
using UnityEngine;


[Serializable]
public class mail_info
{
	public int type;
	public int id = 1;
	public string title = "1";
	public string content = string.Empty;
	public string attachment = string.Empty;
	public string start_time = string.Empty;
	public string date = string.Empty;
	public int character_id = 1;
}
