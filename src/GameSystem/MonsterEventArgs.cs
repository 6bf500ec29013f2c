/*
 * Event data that wraps a monster; the monster can be replaced after construction.
 */
namespace GameSystem
{
	using System;

	public class MonsterEventArgs : EventArgs
	{
		private Monster _monster;
		public MonsterEventArgs(Monster mon)
		{
			monster = mon;
		}
		public Monster monster { get { return _monster; } set { _monster = value; } }
	}
}
