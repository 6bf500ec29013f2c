/*
 * Links a search type to a guild id; all three ints start at 0.
 */
using UnityEngine;
using System;

[Serializable]
	public class guild_result_info {
	public int	id ;
		// 编号
	public int	search_type ;
		// 搜索条件
	public int	guild_id ;
		// 公会编号
}
