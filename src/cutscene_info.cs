/*
 * Serializable cutscene record. id, character_id and cutscene_id start at 1, and finish_time
 * starts empty.
 */
using System;

[Serializable]
public class cutscene_info
{
	public int id = 1;
	public int character_id = 1;
	public int cutscene_id = 1;
	/// <summary>
	/// 完成时间
	/// </summary>
	public string finish_time = string.Empty;

	public cutscene_info(){
	}
}
