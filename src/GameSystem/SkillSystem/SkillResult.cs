/*
 * Plain holder for one outcome of a skill or buff: its result type, the skill and buff it came
 * from, the final damage, the target character and the behaviour that produced it. Every member is
 * a settable property with no checks, so any of them can be null, and nothing keeps skill and buff
 * consistent.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 技能结果类
    /// </summary>
    public class SkillResult
    {
        private SkillResultType _resultType;

        public SkillResultType ResultType
        {
            get
            {
                return _resultType;
            }
            set
            {
                _resultType = value;
            }
        }

        private Skill _skill;

        public Skill skill
        {
            get
            {
                return _skill;
            }
            set
            {
                _skill = value;
            }
        }

        private Buff _buff;

        public Buff buff
        {
            get
            {
                return _buff;
            }
            set
            {
                _buff = value;
            }
        }

        // 伤害数据
        private Damage _damage;

        public Damage FinalDamage
        {
            get
            {
                return _damage;
            }
            set
            {
                _damage = value;
            }
        }

        // 目标
        private Character _target;

        public Character Target
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
            }
        }

        /// <summary>
        /// Typed as object, so callers must cast it back to whatever behaviour type they stored.
        /// </summary>
        private object _sourceBehaviour;

        public object SourceBehaviour
        {
            get
            {
                return _sourceBehaviour;
            }
            set
            {
                _sourceBehaviour = value;
            }
        }
    }
}
