/*
 * Describes one chat room: numeric id, title, push channel, gateway address and an entry condition
 * string.
 */
using System;

[Serializable]
public class chat_room_config {
	public int	id ;
	// Sid
	public string	title = string.Empty;
	// 聊天室名
	public string	channel = string.Empty;
	// 推送频道
	public string	gateway_address = string.Empty;
	// 网关地址
	public string	condition = string.Empty;
	// 条件
}
