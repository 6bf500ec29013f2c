/*
 * Equipped-skill bag that reports the PVESkillBag type and whose Clear keeps only the first slot.
 */
using System;

namespace GameSystem.SkillSystem
{
    public class PVESkillBag : EquipableSkillBag
    {
        public PVESkillBag()
        {
        }

        public override SkillCollectionType Type
        {
            get
            {
                return SkillCollectionType.PVESkillBag;
            }
        }

        /// <summary>
        /// When the bag is active, every equipped skill is shut down first. Then all entries after
        /// index 0 are removed, so the slot-0 skill stays; a list of zero or one entry is left
        /// unchanged.
        /// </summary>
        public override void Clear()
        {
            if (IsActive)
            {
                foreach (var skill in this.Skills)
                {
                    if (skill != null)
                    {
                        skill.Shutdown();
                    }
                }
            }

            if (Skills.Count > 1)
            {
                Skills.RemoveRange(1, Skills.Count - 1);
            }
        }
    }
}
