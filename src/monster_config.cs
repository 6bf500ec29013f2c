using System;

/// <summary>
/// Monster row; attrib holds the long comma-separated stat tuple shown in its note.
/// </summary>
[Serializable]
public class monster_config {
	public int	id = 1;
	// 编号
	public string	name = @"[name]";
	// 名称
	public string	icon = @"[icon]";
	// 6201图标
	public string	desc = string.Empty;
	// 描述
	public string	model = string.Empty;
	// 模型
	public int	template = 1;
	// 怪物模板
	public string	skills = string.Empty;
	// （空）怪物技能
	public string	attrib = string.Empty;
	// （空）(2.0,2.0,2.0,2.0,33,9999,9999,0,0,0,0,4079,4900,1746,6804,200,3000,0)属性数据
	public int	race = 1;
	// 种族
	public string	pet_adventure_attrib = string.Empty;
	// (6,10,13,10,10000)游历属性
	public float	scale = 1f;
	// 1缩放
	public string	sound_effect = string.Empty;
	// 音效
}
