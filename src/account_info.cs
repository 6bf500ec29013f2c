/*
 * Holds one account record as plain serializable fields: id, login name, display name, slot count,
 * token, last-online time as text, and binding, client and device fields, each starting at the
 * default shown.
 */
using UnityEngine;
using System;

[Serializable]
public class account_info {
	/// <summary>
	/// id starts at 1 rather than 0, so a new instance does not carry the int default.
	/// </summary>
	public int	id = 1;
	// 1角色id
	public string	account = @"0";
	// 1001account
	public string	nickname = @"[Player]";
	// 1002昵称
	public int	character_slot = 2;
	// 2角色空位数量
	public string	account_token = @"0";
	// token生成
	public string	last_online = @"1900-0-0 00:00:00";
	// 2014-10-10 13:02:00（空）上次在线时间
	public int	bind_type = 1;
	// 绑定类型
	public string	bind_info = string.Empty;
	// 绑定信息(空)
	public string	social_name = string.Empty;
	// 社交昵称(空)
	public string	client_ver = string.Empty;
	// 客户端版本号(空)
	public string	last_ip = string.Empty;
	// 上次登录IP(空)
	public string	device_token = string.Empty;
	// IOS设备Token(空)
	public string	device_type = string.Empty;
	// 设备型号类型(空)
}
