/*
 * Holds, per career, a weekday list as text split by the 、 mark; each default list includes 7.
 */
using UnityEngine;
using System;

[Serializable]
	public class demon_tower_setting {
	public string	warrior_stage_weekday = @"1、4、7";
		// 战士通天塔层数对应时间
	public string	mage_stage_weekday = @"2、5、7";
		// 法师通天塔层数对应时间
	public string	assasin_stage_weekday = @"3、6、7";
		// 刺客通天塔层数对应时间
}
