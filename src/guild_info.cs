/*
 * Serializable guild record. name defaults to "1", level to 1, member_max to 50 and
 * epic_member_max to 10. icon, notice and leader_name start as bracketed placeholders.
 */
using System;

[Serializable]
public class guild_info
{
	public int id;
	public string name = "1";
	public string icon = "[icon]";
	public string notice = "[notice]";
	public int level = 1;
	public int money;
	public int leader;
	public string leader_name = "[leader_name]";
	public int member_num;
	public int member_max = 50;
	public int epic_member_max = 10;
	public int activity;
	public string activity_update_time = string.Empty;
}
