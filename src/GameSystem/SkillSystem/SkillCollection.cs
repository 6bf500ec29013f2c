/*
 * Holds a character's list of skills, with id lookups that also match each skill's NextSkill.
 * AddSkill by id reuses a skill already present and otherwise creates one through SkillManager.
 * CopyFrom refills the list with clones of another collection, and Release recycles every skill
 * before emptying the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public class SkillCollection
    {
        private Character _parentChara;
        private SkillCollectionType _type;

        private List<Skill> _skills;

        public Character ParentChara
        {
            get { return _parentChara; }
            set { _parentChara = value; }
        }

        public virtual SkillCollectionType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Created empty on first access, so callers never get null.
        /// </summary>
        public List<Skill> Skills
        {
            get
            {
                if (_skills == null)
                {
                    _skills = new List<Skill>();
                }
                return _skills;
            }
        }

        protected int _skillMax;

        public virtual int SkillMax
        {
            get { return _skillMax; }
            set { _skillMax = value; }
        }

        /// <summary>
        /// Keeps null entries and normal attacks and removes everything else. The index only
        /// advances when an entry is kept, because RemoveAt shifts the next entry into slot i.
        /// </summary>
        public virtual void ClearSkillsWithoutDefault()
        {
            for (int i = 0; i < Skills.Count; )
            {
                Skill skill = Skills[i];

                if (skill != null && skill.SkillType != SkillType.NormalAttck)
                {
                    Skills.RemoveAt(i);
                    continue;
                }
                else
                {
                    i++;
                }
            }
        }

        public virtual void ClearEvents()
        {

        }

        public virtual void Clear()
        {
            this.Skills.Clear();
        }

        /// <summary>
        /// Returns the skill already present when the id matches a skill or its NextSkill.
        /// Otherwise it returns the newly created skill, or null if SkillManager creates none.
        /// </summary>
        public Skill AddSkill(int skillId)
        {
            Skill skill = null;

            skill = GetSkillById(skillId);

            if (skill == null)
            {
                skill = SkillManager.CreateSkill(skillId);

                if (skill != null)
                {
                    AddSkill(skill);
                }
            }

            return skill;
        }

        /// <summary>
        /// A skill whose id is already present is not added, but the argument is still returned
        /// rather than the stored skill.
        /// </summary>
        public Skill AddSkill(Skill skill)
        {
            var sameSkill = GetSkillById(skill.Id);

            if (sameSkill == null)
            {
                Skills.Add(skill);
            }

            return skill;
        }

        public Skill GetSkillById(int skillId)
        {
            foreach (var skill in Skills)
            {
                if (skill == null)
                {
                    continue;
                }

                if (skill.Id == skillId)
                {
                    return skill;
                }

                // Only one step of NextSkill is searched; deeper links are not followed.
                if (skill.NextSkill != null && skill.NextSkill.Id == skillId)
                {
                    return skill.NextSkill;
                }
            }

            return null;
        }

        public virtual void CopyFrom(SkillCollection skills)
        {
            // The skills already held are dropped without being recycled, and null entries in the
            // source are not copied.
            Skills.Clear();

            foreach (var skill in skills.Skills)
            {
                if (skill == null)
                {
                    continue;
                }

                var newSkill = skill.Clone();

                Skills.Add(newSkill);
            }
        }

        public virtual void InitByPrototype()
        {

        }

        public virtual void Release()
        {
            for (int i = 0; i < Skills.Count; i++)
            {
                var skill = Skills[i];

                if (skill != null)
                {
                    // Each skill is recycled before Clear removes the list's reference to it.
                    skill.Recycle();
                }
            }

            Skills.Clear();
        }
    }
}
