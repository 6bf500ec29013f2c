/*
 * Holds one battle event for display or history: its kind, the caster, target, skill, buff,
 * damage, result, critical flag and a timestamp. The three MakeLog overloads fill it from a skill
 * result, a skill cast or a buff event, each stamping the time first. The sub-records are read
 * through their GetInstance helpers, with the backing field passed by ref, and MakeLog writes into
 * the objects those helpers return.
 */
using System;
using GameSystem.SkillSystem;

namespace GameSystem
{
    public class BattleActionLog
    {
        BattleActionType _actionType;
        IDAndName _caster;
        IDAndName _target;
        IDAndName _skill;
        IDAndName _buff;
        IDAndNumber<int> _damage;

        GameSystem.SkillSystem.SkillResultType _resultType;
        bool _isCritical = false;

        string _time;

        public BattleActionType ActionType
        {
            get
            {
                return _actionType;
            }
            set
            {
                _actionType = value;
            }
        }
        public IDAndName Caster
        {
            get
            {
                return IDAndName.GetInstance(ref _caster);
            }
        }
        public IDAndName Target
        {
            get
            {
                return IDAndName.GetInstance(ref _target);
            }
        }

        public IDAndName SkillData
        {
            get
            {
                return IDAndName.GetInstance(ref _skill);
            }
        }
        public IDAndName BuffData
        {
            get
            {
                return IDAndName.GetInstance(ref _buff);
            }
        }
        public IDAndNumber<int> Damage
        {
            get
            {
                return IDAndNumber<int>.GetInstance(ref _damage);
            }
        }

        public GameSystem.SkillSystem.SkillResultType ResultType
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
        public bool IsCritical
        {
            get
            {
                return _isCritical;
            }
            set
            {
                _isCritical = value;
            }
        }
        public string Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }

        /// <summary>
        /// A skill takes precedence over a buff. In the buff branch the buff's id and name go into
        /// SkillData, not BuffData. Target is not written, the critical flag comes only from the
        /// skill branch, and damage is recorded whatever the source, with DamageType cast to int as
        /// its id.
        /// </summary>
        public void MakeLog(SkillResultArgs args)
        {
            MakeTime();
            ActionType = BattleActionType.SkillResult;

            if(args.Result.skill != null)
            {
                Caster.Id = args.Result.skill.Caster.UID;
                Caster.Name = args.Result.skill.Caster.Name;

                SkillData.Id = args.Result.skill.Id;
                SkillData.Name = args.Result.skill.Name;

                if(args.Result.FinalDamage != null)
                {
                    IsCritical = args.Result.FinalDamage.IsCritical;
                }
                

            }else if(args.Result.buff != null)
            {
                Caster.Id = args.Result.buff.Caster.UID;
                Caster.Name = args.Result.buff.Caster.Name;

                SkillData.Id = args.Result.buff.Id;
                SkillData.Name = args.Result.buff.Name;
            }

            if(args.Result.FinalDamage != null)
            {
                Damage.Id = (int)args.Result.FinalDamage.DamageType;
                Damage.Number = args.Result.FinalDamage.DamageValue;
            }
            ResultType = args.Result.ResultType;

        }

        /// <summary>
        /// Target is filled only when the skill has a CastTarget; otherwise it keeps whatever it
        /// held before.
        /// </summary>
        public void MakeLog(Skill skill)
        {
            MakeTime();
            ActionType = BattleActionType.CastSkill;
            Caster.Id = skill.Caster.UID;
            Caster.Name = skill.Caster.Name;

            if (skill.CastTarget != null)
            {
                Target.Id = skill.CastTarget.UID;
                Target.Name = skill.CastTarget.Name;
            }
        }
        /// <summary>
        /// The caller chooses the action type; the target is the buff's owner and the buff goes
        /// into BuffData.
        /// </summary>
        public void MakeLog(BattleActionType type, Buff buff)
        {
            MakeTime();
            ActionType = type;
            Caster.Id = buff.Caster.UID;
            Caster.Name = buff.Caster.Name;

            Target.Id = buff.Owner.UID;
            Target.Name = buff.Owner.Name;

            BuffData.Id = buff.Id;
            BuffData.Name = buff.Name;
        }


        void MakeTime()
        {
            // Local time in the current culture's default format, so the text varies by locale.
            Time = DateTime.Now.ToString();
        }


    }
}
