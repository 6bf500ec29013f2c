/*
 * Serializable task record; status starts at 0 and the three ids start at 1.
 */
using System;
using UnityEngine;


[Serializable]
public class task_info
{
	public int status;
	public int id = 1;
	public int character_id = 1;
	public int task_id = 1;
	public string commit_time = string.Empty;
}
