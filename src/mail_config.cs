using System;

/// <summary>
/// Mail template; attachment and condition are empty unless set.
/// </summary>
[Serializable]
public class mail_config {
	public int	id = 1;
	// 0邮件编号
	public int	type ;
	// 0邮件类型
	public string	title = @"[title]";
	// 标题
	public string	content = @"[content]";
	// 邮件内容
	public string	attachment = string.Empty;
	// 附件(null)
	public string	condition = string.Empty;
	// 条件(null)
	public string	description = @"[desc]";
	// 描述
}
