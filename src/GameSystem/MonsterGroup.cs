/*
 * Serializable pool of monster ids with a shared level, from which one id is drawn at random; the
 * id list is created on first access, so callers never see it null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace GameSystem
{
	[Serializable]
	public class MonsterGroup
	{
		[SerializeField]
		private int _monsterLevel;
		public int MonsterLevel
		{
			get { return _monsterLevel; }
			set { _monsterLevel = value; }
		}

		[SerializeField]
		private List<int> _monsterIds;
		public List<int> MonsterIds
		{
			get
			{
				if (_monsterIds == null)
				{
					_monsterIds = new List<int>();
				}
				return _monsterIds;
			}
		}
		
		public void AddMonster(int id)
		{
			MonsterIds.Add(id);
		}
		
		public void RemoveMonster(int id)
		{
			MonsterIds.Remove(id);
		}
		
		public int RandomGetMonsterId()
		{
			if(MonsterIds.Count==0)
			{
				return 0 ;
			}
			// Unity's integer Range excludes the upper bound, so with 4 ids the index is 0 to 3.
			int index = UnityEngine.Random.Range(0,MonsterIds.Count) ;
			return MonsterIds[index];
		}
	}
}
