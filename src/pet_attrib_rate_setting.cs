/*
 * Holds four pet attribute multipliers, rising from 1.2 to 2 across rates one through four.
 */
using UnityEngine;
using System;

[Serializable]
	public class pet_attrib_rate_setting {
	public float	pet_attrib_rate_1 = 1.2f;
		// 宠物属性1系数
	public float	pet_attrib_rate_2 = 1.4f;
		// 宠物属性2系数
	public float	pet_attrib_rate_3 = 1.7f;
		// 宠物属性3系数
	public float	pet_attrib_rate_4 = 2f;
		// 宠物属性4系数
}
