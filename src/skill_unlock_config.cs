using UnityEngine;
using System;

/// <summary>
/// Skill unlock row; next_skill links to the next level's row.
/// </summary>
[Serializable]
public class skill_unlock_config {
	public int	id = 1;
	// 编号
	public int	skill_id = 1;
	// 技能编号
	public int	skill_level = 1;
	// 技能等级
	public int	unlock_level = 1;
	// 解锁等级
	public int	career = 1;
	// 解锁职业
	public int	profession = 1;
	// 解锁职业转生
	public int	reborn = 1;
	// 解锁角色转生
	public int	cost = 1;
	// 升级消耗
	public int	next_skill = 1;
	// 下一等级技能
}
