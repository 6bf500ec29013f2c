/*
 * Describes pet food: the exp it gives and an effect string.
 */
using System;

[Serializable]
public class pet_food_config {
	public int	id = 1;
	// 编号
	public int	exp = 1;
	// 1000经验
	public string	effect = string.Empty;
	// ()效果
}
