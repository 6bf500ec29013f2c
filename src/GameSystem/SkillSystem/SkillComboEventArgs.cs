/*
 * Event data for a combo step, holding a skill id, the current combo id and the next combo id. The
 * constructor sets all three, and all three stay writable afterwards, so a handler can change them
 * on the shared object.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public class SkillComboEventArgs : System.EventArgs
    {
        public SkillComboEventArgs(int skillId, int comboId, int nextComboId)
        {
            SkillId = skillId;
            ComboId = comboId;
            NextComboId = nextComboId;
        }

        private int _skillId;

        public int SkillId
        {
            get
            {
                return _skillId;
            }
            set
            {
                _skillId = value;
            }
        }

        private int _comboId;

        public int ComboId
        {
            get
            {
                return _comboId;
            }
            set
            {
                _comboId = value;
            }
        }

        private int _nextComboId;

        public int NextComboId
        {
            get
            {
                return _nextComboId;
            }
            set
            {
                _nextComboId = value;
            }
        }
    }
}
