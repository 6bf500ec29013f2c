/*
 * Describes a notice: title, content, link, start, expiry and use-expiry times as text, and a
 * startup flag defaulting to 1; id starts at 0.
 */
using System;

[Serializable]
public class notice_config {
	public int	id ;
	// 编号
	public string	title = @"[title]";
	// 标题
	public string	content = @"[content]";
	// 内容
	public string	url = @"www.baidu.com";
	// www.baidu.com发布网址
	public string	starttime = string.Empty;
	// 1900-0-0 0:0:0开始时间
	public string	expiretime = string.Empty;
	// 1900-0-0 0:0:0结束时间
	public int	startup = 1;
	// 1开启
	public string	use_expiretime = string.Empty;
	// 1900-0-0 0:0:0过期时间
}
