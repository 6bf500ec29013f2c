/*
 * Holds one forbidden-word string under a numeric id.
 */
using System;

[Serializable]
public class forbidenword_config {
	public int	id = 1;
	// 编号
	public string	word = @"1";
	// 回车符分割
}
