/*
 * Static values shared game-wide: a friend id list and two stage numbers.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WelriLix
{
	public static class GameSetting
	{
		public static List<int> current_delete_friendid_list = new List<int>();

		public static int BossStage = 5;
		public static int BigBossStage = 20;
	}
}
