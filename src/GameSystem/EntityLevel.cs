/*
 * Abstract level state of a character: the current level and experience, and a rebirth level read
 * from the owning character. Setting Level raises OnEntityLevelChange with the new and old levels,
 * but only when the value changes. LevelMax scans the level prototype table for the highest level
 * at the current rebirth level. ExpRequired passes the current level to the subclass's
 * GetExpRequiredForLevel.
 */
using System;

namespace GameSystem
{
    /// <summary>
    /// Level and experience of a character; the exp table lookup is left to the subclass.
    /// </summary>
    public abstract class EntityLevel
    {
        private int _level;
        private int _expCurrent;

        public event EventHandler<LevelChangeEventArgs> OnEntityLevelChange;

        public Character ParentChara { get; set; }

        public int Level
        {
            get { return _level; }
            set
            {
                // Assigning the same value raises no event, so setting one level twice notifies
                // once.
                if (_level != value)
                {
                    // The old value is saved before the write so that listeners receive both;
                    // going from 4 to 5 passes (5, 4).
                    int oldLevel = _level;
                    _level = value;
                    if (OnEntityLevelChange != null)
                    {
                        OnEntityLevelChange(this, new LevelChangeEventArgs(_level, oldLevel));
                    }
                }
            }
        }

        public int ExpCurrent
        {
            get { return _expCurrent; }
            set { _expCurrent = value; }
        }

        public int ExpRequired
        {
            get { return GetExpRequiredForLevel(Level); }
        }

        public int RebirthLevel
        {
            // A character with no parent counts as rebirth level 0.
            get { return ParentChara != null ? ParentChara.RebirthLevel : 0; }
        }

        /// <summary>
        /// The highest level the level table holds for the current rebirth level.
        /// </summary>
        public int LevelMax
        {
            get
            {
                // The table is scanned in full on every read, and the result is 0 when no row
                // matches the rebirth level.
                int max = 0;
                foreach (level_config config in PrototypeStorage.Instance.dict_level_config.Values)
                {
                    if (config.reborn == RebirthLevel && config.level > max)
                    {
                        max = config.level;
                    }
                }
                return max;
            }
        }

        public abstract int GetExpRequiredForLevel(int level);

        public void CopyFrom(EntityLevel level)
        {
            // Copying goes through the Level setter, so copying a different level raises
            // OnEntityLevelChange.
            Level = level.Level;
            ExpCurrent = level.ExpCurrent;
        }

        public override string ToString()
        {
            return Level.ToString();
        }
    }
}
