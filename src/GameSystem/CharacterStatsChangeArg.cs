/*
 * Event data comparing a character's power and displayed stats before and after a change.
 * MakeBeforeData and MakeAfterData each snapshot Power together with the character's PropertyValue
 * for every stat type the database marks with display level 1. HasChanged then compares the two
 * snapshots.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameSystem
{
    public class CharacterStatsChangeArg : EventArgs
    {
        private Character _chara;

        private int _powerBefore;

        private int _powerAfter;

        private StatsChangeSource _changeSource;

        private int _changeId;

        private Dictionary<ActorStatType, float> _beforeStats;
        private Dictionary<ActorStatType, float> _afterStats;

        public Character Chara
        {
            get { return _chara; }
            set { _chara = value; }
        }

        public int PowerBefore
        {
            get { return _powerBefore; }
            set { _powerBefore = value;}
        }

        public int PowerAfter
        {
            get { return _powerAfter; }
            set { _powerAfter = value;}
        }

        public int ChangeId
        {
            get { return _changeId; }
            set { _changeId = value; }
        }

        public StatsChangeSource ChangeSource
        {
            get { return _changeSource; }
            set { _changeSource = value; }
        }

        public Dictionary<ActorStatType, float> BeforeStats
        {
            get 
            {
                if (_beforeStats == null)
                {
                    _beforeStats = new Dictionary<ActorStatType, float>();
                }
                return _beforeStats; 
            }
        }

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

        /// <summary>
        /// Requires a non-null character, since its power is read immediately.
        /// </summary>
        public void MakeBeforeData(Character chara)
        {
            Chara = chara;
            PowerBefore = chara.Power;
            MakeStats(BeforeStats);
        }

        public void MakeAfterData(Character chara)
        {
            Chara = chara;
            PowerAfter = chara.Power;
            MakeStats(AfterStats);
        }

        /// <summary>
        /// Compares only power and the number of captured stats, not individual stat values: equal
        /// power with the same stats present reports no change even if a value moved.
        /// </summary>
        public bool HasChanged()
        {
            if (PowerAfter != PowerBefore)
            {
                return true;
            }
            if (AfterStats.Count != BeforeStats.Count)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Database index i maps to stat type i + 1, the inverse of the lookup in
        /// ActorStatsCollection.CreateStat, so entry 0 is the type with value 1. Types the
        /// character lacks, or holds as a non-attribute stat, are left out, which is how the two
        /// snapshots can differ in count.
        /// </summary>
        private void MakeStats(Dictionary<ActorStatType, float> stats)
        {
            stats.Clear();
            for (int i = 0; i < ActorStatTypeDatabase.Instance.Count; i++)
            {
                ActorStatTypeAsset statAsset = ActorStatTypeDatabase.Instance.GetAtIndex(i);
                if (statAsset.StatDisplayLevel == 1)
                {
                    ActorStatType statType = (ActorStatType)(i + 1);
                    ActorAttribute stat = Chara.Stats.GetStat<ActorAttribute>(statType);
                    if (stat != null)
                    {
                        stats.Add(statType, stat.PropertyValue);
                    }
                }
            }
        }
    }
}
