/*
 * Event data types for character events. CharacterEventArgs only wraps a character.
 * LevelUpEventArgs holds a before snapshot and an after snapshot of a character's level, power and
 * displayable stats. A caller runs MakeBeforeData, applies the change, then runs MakeAfterData on
 * the same character, so listeners can compare the two halves.
 */
namespace GameSystem
{
	using System;
	using System.Collections.Generic;

	public class CharacterEventArgs : EventArgs
	{
		private Character _chara = null;
		public CharacterEventArgs() { }
		public CharacterEventArgs(Character chara)
		{
			Chara = chara;
		}

		public Character Chara { get { return _chara; } set { _chara = value; } }
	}

	public class LevelUpEventArgs : EventArgs
	{
		private Character _chara;
		private int _levelBefore;
		private int _levelAfter;
		private int _powerBefore;
		private int _powerAfter;
		private Dictionary<ActorStatType, float> _beforeStats;
		private Dictionary<ActorStatType, float> _afterStats;

		public LevelUpEventArgs()
		{
		}

		public Character Chara { get { return _chara; } set { _chara = value; } }

		public int LevelBefore { get { return _levelBefore; } set { _levelBefore = value; } }

		public int LevelAfter { get { return _levelAfter; } set { _levelAfter = value; } }

		public int PowerBefore { get { return _powerBefore; } set { _powerBefore = value; } }

		public int PowerAfter { get { return _powerAfter; } set { _powerAfter = value; } }

		/// <summary>
		/// Created on first read, so this is never null; MakeStats clears and refills it.
		/// </summary>
		public Dictionary<ActorStatType, float> BeforeStats { get {
				if (_beforeStats == null)
				{
					_beforeStats = new Dictionary<ActorStatType, float>();
				}
				return _beforeStats;
			} }

		public Dictionary<ActorStatType, float> AfterStats
		{
			get
			{
				if (_afterStats == null)
				{
					_afterStats = new Dictionary<ActorStatType, float>();
				}
				return _afterStats;
			}
		}

		public void MakeBeforeData(Character chara)
		{
			// Chara has to be set before MakeStats runs, because MakeStats reads stats from Chara
			// rather than from the parameter.
			Chara = chara;
			LevelBefore = chara.Stats.CharacterLevel;
			PowerBefore = chara.Power;
			MakeStats(BeforeStats);
		}

		public void MakeAfterData(Character chara)
		{
			Chara = chara;
			LevelAfter = chara.Stats.CharacterLevel;
			PowerAfter = chara.Power;
			MakeStats(AfterStats);
		}

		/// <summary>
		/// Fills the given dictionary with each stat whose asset has StatDisplayLevel 1. Database
		/// index i maps to enum value i + 1, so index 0 yields stat type 1. Stats the character
		/// lacks are skipped. Clearing first keeps Add from colliding with keys left by an earlier
		/// snapshot.
		/// </summary>
		void MakeStats(Dictionary<ActorStatType, float> stats)
		{
			stats.Clear();
			for (int i = 0; i < ActorStatTypeDatabase.Instance.Count; i++)
			{
				ActorStatTypeAsset statAsset = ActorStatTypeDatabase.Instance.GetAtIndex(i);
				if (statAsset.StatDisplayLevel == 1)
				{
					ActorStatType statType = (ActorStatType)(i + 1);
					ActorAttribute attribute = Chara.Stats.GetStat<ActorAttribute>(statType);
					if (attribute != null)
					{
						stats.Add(statType, attribute.PropertyValue);
					}
				}
			}
		}
	}
}
