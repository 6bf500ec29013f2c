/*
 * Serializable tip record. parameter defaults to the string "0", enable_time and read_time to
 * empty, character_id to 1, and the other ints to 0.
 */
using System;

[Serializable]
public class tips_info
{
	public int id;
	public int character_id = 1;
	public int tips_id;
	public int tips_type;
	public int enable;
	public int read;
	public string parameter = "0";
	public string enable_time = string.Empty;
	public string read_time = string.Empty;

	public tips_info(){
	}
}
