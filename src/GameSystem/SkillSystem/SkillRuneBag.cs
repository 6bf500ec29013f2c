/*
 * Holds the rune variants of skills, built from the rune config table, and looks them up by id.
 */
using System;

namespace GameSystem.SkillSystem
{
    public class SkillRuneBag : SkillCollection
    {
        public SkillRuneBag()
        {
        }

        public override SkillCollectionType Type
        {
            get
            {
                return SkillCollectionType.SkillRuneBag;
            }
        }

        public override void InitByPrototype()
        {
            base.InitByPrototype();
            this.Skills.Clear();
            foreach (var vkv in PrototypeStorage.Instance.dict_rune_config)
            {
                var rune_config = vkv.Value;
                // Only runes whose skill exists in the skill manager's skill bag are created, so
                // that bag must be filled first. Runes the factory cannot build are dropped.
                var skill = SkillManager.Instance.skillBag.GetSkillById(rune_config.skillid);
                if (skill != null)
                {
                    var rune = SkillManager.CreateRuneByPrototype(rune_config);
                    if (rune != null)
                    {
                        this.Skills.Add(rune);
                    }
                }
            };
        }

        public SkillRune GetRuneById(int id)
        {
            // Returns null when the id is missing or its entry is not a SkillRune.
            var rune = GetSkillById(id) as SkillRune;
            return rune;
        }
    }
}
