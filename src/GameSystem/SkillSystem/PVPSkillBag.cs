/*
 * Equipped-skill bag that reports the PVPSkillBag type, which makes EquipRune pass true to
 * SetRuneSkill.
 */
using System;

namespace GameSystem.SkillSystem
{
    public class PVPSkillBag : EquipableSkillBag
    {
        public PVPSkillBag()
        {
        }

        public override SkillCollectionType Type
        {
            get
            {
                return SkillCollectionType.PVPSkillBag;
            }
        }

        /// <summary>
        /// Cuts the list down to its first entry without shutting down the skills it removes.
        /// </summary>
        public override void Clear()
        {
            if (Skills.Count > 1)
            {
                Skills.RemoveRange(1, Skills.Count - 1);
            }
        }
    }
}
