/*
 * Serializable guide record. id, character_id and group start at 1, and finish_time starts empty.
 */
using System;

[Serializable]
public class guide_info
{
	public int id = 1;
	public int character_id = 1;
	public int group = 1;
	/// <summary>
	/// 完成时间
	/// </summary>
	public string finish_time = string.Empty;
	public guide_info(){
	}
}
