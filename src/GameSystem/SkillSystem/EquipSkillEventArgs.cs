/*
 * Event data for a skill placed in a slot of a skill collection. The constructor fixes the slot
 * and the skill, which have only getters, while BagType can still be changed afterwards.
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    public class EquipSkillEventArgs : System.EventArgs
    {
        public EquipSkillEventArgs(SkillCollectionType bagType, int slot, Skill skl)
        {
            _slot = slot;
            _bagType = bagType;
            _skill = skl;
        }

        /// <summary>
        /// Only this value has a setter, so a handler can change the collection type while Slot and
        /// skill stay fixed.
        /// </summary>
        private SkillCollectionType _bagType;
        public SkillCollectionType BagType
        {
            get
            {
                return _bagType;
            }
            set
            {
                _bagType = value;
            }
        }

        private int _slot;

        public int Slot
        {
            get
            {
                return _slot;
            }
        }

        private Skill _skill;

        public Skill skill
        {
            get
            {
                return _skill;
            }
        }
    }
}
