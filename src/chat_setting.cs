using System;
using UnityEngine;

/// <summary>
/// Chat limits; room labels apply by head count, below 200 empty, below 400 normal, below 500 hot.
/// </summary>
[Serializable]
	public class chat_setting {
	public int	max_room = 20;	//最大聊天室数量
	public int	max_text_length = 512;	//最大聊天文本长度
	/// <summary>
	/// A float, unlike the other fields, so fractional cooldowns are allowed.
	/// </summary>
	public float	speak_cd = 3f;	//发言cd
	public int	voice_length = 60;	//最大录音时间
	public int	room_empty_num = 200;	//人数少于200显示空
	public int	room_normal_num = 400;	//人数少于400显示正常
	public int	room_full_num = 500;	//人数少于500显示火热
	public int	offline_message_max = 50;	//查询离线消息最大数量
}
