using System;

/// <summary>
/// Patch row; pack_size is a float.
/// </summary>
[Serializable]
public class patch_config {
	public int	id ;
	// 编号
	public int	app_version ;
	// APP版本
	public float	pack_size ;
	// 大小
	public string	platform = string.Empty;
	// 平台
	public string	hash_code = string.Empty;
	// 哈希值
}
