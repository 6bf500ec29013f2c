/*
 * Holds every skill for the character's class, built from the skill config table, and filters that
 * list using the skill unlock table. InitByPrototype must run first to fill Skills. Both query
 * methods read that list and, for each skill, scan the unlock table for the first entry with the
 * same skill id.
 */
using System;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    public class SkillBag : SkillCollection
    {
        public SkillBag()
        {
            
        }

        public override SkillCollectionType Type
        {
            get
            {
                return SkillCollectionType.SkillBag;
            }
        }

        public override void InitByPrototype()
        {
            // Only the local player's bag is built; any other character's bag returns and keeps
            // its current contents. When there is no player manager, the bag is built anyway.
            if (PlayerManager.Instance != null && PlayerManager.Instance.player != this.ParentChara)
            {
                return;
            }

            base.InitByPrototype();
            this.Skills.Clear();
            foreach (var vkv in PrototypeStorage.Instance.dict_skill_config)
            {
                var skill_config = vkv.Value;
                // Skips configs whose career does not match the character's class.
                if ((skill_config.career != (int)this.ParentChara.ClassType))
                {
                    continue;
                }

                var skill = SkillManager.CreateSkillByPrototype(skill_config);
                this.Skills.Add(skill);
            };
        }

        public void Reset()
        {
            // Every entry is dereferenced, so the list must not hold nulls. InitByPrototype adds
            // each created skill directly.
            foreach(var skill in this.Skills)
            {
                skill.Level = 0;
            }
        }
        
        /// <summary>
        /// 获取指定转职的技能
        /// </summary>
        /// <param name="professionId"></param>
        /// <returns></returns>
        public List<Skill> GetNewSkillsByProfesion(int professionId)
        {
            // Skills with no unlock entry are left out. Only an exact match on the profession id
            // is kept.
            List<Skill> skills = new List<Skill>();

            for (int i = 0; i < Skills.Count; i++)
            {
                var sk = Skills[i];
                skill_unlock_config sk_ulk_cfg = null;
                foreach (var skill_unlock_cfg in PrototypeStorage.Instance.dict_skill_unlock_config.Values)
                {
                    if (skill_unlock_cfg.skill_id == sk.Id)
                    {
                        sk_ulk_cfg = skill_unlock_cfg;
                        break;
                    }
                }
                if (sk_ulk_cfg != null && professionId == sk_ulk_cfg.profession)
                {
                    skills.Add(sk);
                }
            }

            return skills;
        }

        /// <summary>
        /// 获取符合当前转生段数的技能集合
        /// </summary>
        /// <returns></returns>
        public List<Skill> GetSkillsByCurrentRebirth()
        {
            List<Skill> skills = new List<Skill>();
            
            for (int i = 0; i < Skills.Count; i++)
            {
                var sk = Skills[i];
                // Skills already learned (level above 0) are always included. Others must meet the
                // rebirth and profession requirements of their unlock entry.
                if (sk.Level > 0)
                {
                    skills.Add(sk);
                }
                else
                {
                    skill_unlock_config sk_ulk_cfg = null;
                    foreach (var skill_unlock_cfg in PrototypeStorage.Instance.dict_skill_unlock_config.Values)
                    {
                        if (skill_unlock_cfg.skill_id == sk.Id)
                        {
                            sk_ulk_cfg = skill_unlock_cfg;
                            break;
                        }
                    }
                    if (sk_ulk_cfg != null)
                    {
                        var need_rebirth = sk_ulk_cfg.reborn;
                        // The profession requirement is the id modulo 100, minus 1. Example:
                        // profession 203 gives 203 % 100 - 1 = 2, so ProfessionLevel must be at
                        // least 2.
                        var need_profession = sk_ulk_cfg.profession % 100 - 1;
                        if (this.ParentChara.RebirthLevel >= need_rebirth &&
                           this.ParentChara.profession.ProfessionLevel >= need_profession)
                        {
                            skills.Add(sk);
                        }
                    }
                }
            }
            
            return skills;
        }
    }
}
