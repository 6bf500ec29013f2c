/*
 * Describes one level row: level id and number, reborn count, exp to level up, battle power, an
 * attribute ratio string, base attribute strings for warrior, mage and assassin, and a max
 * adventure value.
 */
using System;

[Serializable]
public class level_config {
	public int	id = 1;
	// 1角色编号
	public int	raw_level = 1001;
	// 1001等级编号
	public int	reborn = 1;
	// 1转生次数
	public int	exp = 100;
	// 100升级经验
	public int	level = 1;
	// 1角色等级
	public int	battle_power = 1;
	// 120战斗力
	public string	attrib = string.Empty;
	// ()(99,0,0,0,1,1,1,1,10,10万分比)属性比例
	public string	base_attrib_warrior = string.Empty;
	// (0,0,0,0,73,0,0,100,212,3437)基础属性（战士）
	public string	base_attrib_mage = string.Empty;
	// (0,0,0,0,60,0,100,0,212,3437)基础属性（法师）
	public string	base_attrib_assasin = string.Empty;
	// (0,0,0,0,67,100,0,0,212,3437)基础属性（刺客）
	public int	max_adventure = 1;
	// 10000000存储宠物游历时长
}
