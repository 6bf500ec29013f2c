/*
 * Gives hourly adventure exp for star tiers two to five, and a VIP extra percent, default 15.
 */
using System;
using UnityEngine;

[Serializable]
	public class pet_adventure_exp_setting {
	public int	exp_per_hour_2 = 430;	//2星游历宠物每小时经验
	public int	exp_per_hour_3 = 520;	//3星游历宠物每小时经验
	public int	exp_per_hour_4 = 650;	//4星游历宠物每小时经验
	public int	exp_per_hour_5 = 780;	//5星游历宠物每小时经验
	public int	exp_vip_extra = 15;	//VIP额外经验百分比
}
