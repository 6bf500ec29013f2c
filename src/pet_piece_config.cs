using System;

/// <summary>
/// Number of pieces needed for the given pet.
/// </summary>
[Serializable]
public class pet_piece_config {
	public int	id = 1;
	// 编号
	public int	pet_id = 1;
	// 宠物编号
	public int	piece_count = 1;
	// 数量
}
