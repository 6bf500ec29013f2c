/*
 * Sets the starting bag size, slots per expansion, and five expansion costs that double each time:
 * 100, 200, 400, 800, 1600.
 */
using UnityEngine;
using System;

[Serializable]
	public class package_setting {
	public int	initial_size = 50;
		// 初始背包格子数量
	public int	expand_size = 10;
		// 一次扩展格子数
	public int	expand_cost1 = 100;
		// 第一次购买费用
	public int	expand_cost2 = 200;
		// 第二次购买费用
	public int	expand_cost3 = 400;
		// 第三次购买费用
	public int	expand_cost4 = 800;
		// 第四次购买费用
	public int	expand_cost5 = 1600;
		// 第五次购买费用
}
