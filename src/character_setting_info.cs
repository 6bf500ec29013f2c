/*
 * Serializable character settings. setting and new_flags default to the string "0" and
 * last_chat_room_list to empty. id starts at 1 and every other int at 0.
 */
using System;

[Serializable]
public class character_setting_info
{
	public int id = 1;
	public string setting = "0";
	public int sell_rare_1;
	public int sell_rare_2;
	public int sell_rare_3;
	public int sell_rare_4;
	public int sell_rare_5;
	public int auto_skill;
	public string new_flags = "0";
	public string last_chat_room_list = string.Empty;
	// 自动化任务
	public int automation_task_id;

	public character_setting_info(){
	}
}
