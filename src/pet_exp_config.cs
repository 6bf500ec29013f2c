/*
 * Maps an id to an exp amount, both defaulting to 1.
 */
using System;

[Serializable]
public class pet_exp_config {
	public int	id = 1;
	// 编号
	public int	exp = 1;
	// 8000000经验
}
