/*
 * Serializable unlock row; unlock_type starts at 1, and the condition and the locked and unlocked
 * texts start empty.
 */
using System;
using UnityEngine;


[Serializable]
public class system_unlock_config
{
	public int id;
	public int show_unlock;
	public int mask_type;
	public string description = string.Empty;
	public int unlock_type = 1;
	public string condition = string.Empty;
	public string locked_text = string.Empty;
	public string unlocked_text = string.Empty;
}
