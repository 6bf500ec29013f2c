using System;

/// <summary>
/// Localized text keyed by key, with one column per language.
/// </summary>
[Serializable]
public class message_config {
	public int	id = 1;
	// 编号（语言）
	public string	key = string.Empty;
	// 键值
	public string	chs = @"[chs_text]";
	// 中文
	public string	eng = @"[eng_text]";
	// 英文
	public string	jpn = @"[jpn_text]";
	// 日文
	public string	desc = string.Empty;
	// 描述
}
