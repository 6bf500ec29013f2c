/*
 * Serializable story record. Its four ints, chapter_id included, start at 1, and finish_time
 * starts empty.
 */
using System;

[Serializable]
public class story_info
{
	public int id = 1;
	public int character_id = 1;
	public int story_id = 1;
	public int chapter_id = 1;
	/// <summary>
	/// 完成时间
	/// </summary>
	public string finish_time = string.Empty;
	public story_info(){
	}
}
