using System;

/// <summary>
/// Equipment row; per the notes, attrib_type 1 to 4 is strength, agility, intellect and stamina.
/// </summary>
[Serializable]
public class equip_config {
	/// <summary>
	/// Per the note, part values run 1 to 7, then 9; 8 is not used.
	/// </summary>
	public int	id = 1;
	//确认1头2胸3肩4手5腿6鞋7武器9饰品
	public int	part = 1;
	// 装备部位
	public int	career = 1;
	// 职业限制
	public string	model = @"1";
	// 资源路径
	public int	attrib_type = 1;
	// 基础属性类型1力量2敏捷3智力4体力
	public int	attrib = 1;
	// 基础属性值
	public string	str_range = string.Empty;
	// 力量
	public string	agi_range = string.Empty;
	// 敏捷
	public string	int_range = string.Empty;
	// 智力
	public string	sta_range = string.Empty;
	// 体力
	public int	market_gold = 1;
	// 1000金币市场出售
	public int	fullbag_gold = 1;
	// 1000金币包满分解金币
}
