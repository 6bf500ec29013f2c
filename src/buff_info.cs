/*
 * Serializable buff record. start_time defaults to the string "1", while arg and end_time start
 * empty.
 */
using System;

[Serializable]
public class buff_info
{
	public int id = 1;
	public int character_id = 1;
	public int buff_id = 1;
	public string start_time = "1";
	public string arg = string.Empty;
	public string end_time = string.Empty;

	public buff_info(){
	}
}
