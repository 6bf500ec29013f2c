/*
 * Resolves a skill or buff hit on a character into an outcome and, when damage lands, applies it.
 * For a skill, StartCalculate rolls immune, miss, dodge, parry, resist or critical from caster and
 * target stats. Outcomes without damage go straight to the OnResult event, while damaging outcomes
 * pass through CalculateDamage into DoCalculateDamage. That method takes a pooled Damage, scales
 * it, raises OnBeforeApplyDamage, applies it to the target, raises OnResult and returns the Damage
 * to its pool. One shared instance serves all callers, and its SourceBehaviour is copied into
 * every result it builds.
 */
using System;
using UnityEngine;
using GameSystem.SkillSystem;

namespace GameSystem
{
    public class SkillCalculator : ISkillCalculator
    {
        static SkillCalculator _instance;

        /// <summary>
        /// Created on first access; every caller shares this one object, its events and its
        /// SourceBehaviour.
        /// </summary>
        public static SkillCalculator Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SkillCalculator();
                }

                return _instance;
            }
        }

        public event EventHandler<SkillResultArgs> OnResult;
        public event EventHandler<SkillResultArgs> OnBeforeApplyDamage;
        const float CriticalRatio = 1.0f;    //暴击率系数
        /// <summary>
        /// Read at the start of each StartCalculate call, so a caller sets it just before calling;
        /// it keeps its value for later calls until overwritten.
        /// </summary>
        public object SourceBehaviour;

        /// <summary>
        /// Buff damage skips the dead-target check and every roll, so it always lands as a
        /// non-critical hit; DoCalculateDamage fills in the target.
        /// </summary>
        public void StartCalculate(Buff buff, SkillDamage damage, Character target)
        {
            SkillResult result = new SkillResult();
            result.buff = buff;
            result.SourceBehaviour = SourceBehaviour;

            CalculateDamage(buff, target, damage, ref result);
        }

        public void StartCalculate(Skill skill, SkillDamage damage, Character target)
        {
            // A dead target gets no result and raises no event.
            if (target.IsDead())
            {
                return;
            }

            Character caster = skill.Caster;

            SkillResult result = new SkillResult();
            result.Target = target;
            result.skill = skill;
            result.SourceBehaviour = SourceBehaviour;

            // Same-faction targets skip immunity, miss, dodge, parry and resist, and only roll for
            // a critical against the caster's raw critical rate.
            bool bIsSameFaction = (target.ActorAlignment == caster.ActorAlignment);

            // For normal attacks this single roll decides dodge, parry and critical, so the three
            // outcomes sit on back-to-back bands of one 0 to 1 scale.
            float fRandom = UnityEngine.Random.Range(0.0f, 1.0f);
            ActorStat dodgeStat = target.Stats.CreateOrGetStat(ActorStatType.DodgeRate);
            ActorStat criticalStat = caster.Stats.CreateOrGetStat(ActorStatType.CriticalRate);
            ActorStat antiCiriticalStat = target.Stats.CreateOrGetStat(ActorStatType.AntiCriticalRate);
            ActorStat parryStat = target.Stats.CreateOrGetStat(ActorStatType.ParryRate);

            if (!bIsSameFaction)
            {
                if (target.CharaStates.HasState(CharacterStateType.Invincible))
                {
                    result.ResultType = SkillResultType.Immune;
                    TriggerCalculateResultEvent(result);
                    return;
                }

                if (skill.SkillType == SkillType.NormalAttck)
                {
                    // CheckMiss makes its own roll, so hit rate is tested apart from the dodge,
                    // parry and critical roll below.
                    if (CheckMiss(skill, target))
                    {
                        result.ResultType = SkillResultType.Miss;
                        caster.OnMiss(skill, target);
                        TriggerCalculateResultEvent(result);
                        return;
                    }

                    if (fRandom < dodgeStat.StatValue)
                    {
                        result.ResultType = SkillResultType.Dodge;
                        target.OnDodge(skill);
                        TriggerCalculateResultEvent(result);
                        return;
                    }

                    if (fRandom < dodgeStat.StatValue + parryStat.StatValue)
                    {
                        result.ResultType = SkillResultType.Parry;
                        target.OnParry(skill);
                        TriggerCalculateResultEvent(result);
                        return;
                    }

                    // The critical band follows dodge and parry and is as wide as critical rate
                    // minus anti-critical rate. With dodge 0.1, parry 0.1, critical 0.3 and
                    // anti-critical 0.1, rolls below 0.1 dodge, rolls from 0.1 to 0.2 parry and
                    // rolls from 0.2 to 0.4 are critical. A roll of 0.5 falls into the normal hit
                    // at the end of the method.
                    if (fRandom < dodgeStat.StatValue + parryStat.StatValue + (criticalStat.StatValue - antiCiriticalStat.StatValue))
                    {
                        result.ResultType = SkillResultType.Hit;
                        CalculateDamage(skill, target, damage, true, ref result);
                        return;
                    }
                }
                else
                {
                    ActorStat skillHitStat = caster.Stats.CreateOrGetStat(ActorStatType.SkillHitRate);
                    ActorStat resistenceStat = target.Stats.CreateOrGetStat(ActorStatType.ResistenceRate);

                    // Other skill types land against enemies when the roll is under hit rate minus
                    // resistance: 0.9 against 0.3 lands on rolls below 0.6 and is resisted
                    // otherwise.
                    if (fRandom < skillHitStat.StatValue - resistenceStat.StatValue)
                    {
                        // A fresh roll decides the critical, so hit chance and critical chance are
                        // independent here. A landed skill that does not crit falls through to the
                        // normal hit below.
                        fRandom = UnityEngine.Random.Range(0.0f, 1.0f);

                        if (fRandom < criticalStat.StatValue - antiCiriticalStat.StatValue)
                        {
                            result.ResultType = SkillResultType.Hit;
                            CalculateDamage(skill, target, damage, true, ref result);
                            return;
                        }
                    }
                    else
                    {
                        result.ResultType = SkillResultType.Resist;
                        target.OnResist(skill);
                        TriggerCalculateResultEvent(result);
                        return;
                    }
                }
            }
            else
            {
                if (fRandom < criticalStat.StatValue)
                {
                    result.ResultType = SkillResultType.Hit;
                    CalculateDamage(skill, target, damage, true, ref result);
                    return;
                }
            }

            // Every path that has not returned ends here: a normal attack outside all bands, a
            // landed non-critical skill, or a same-faction target without a critical.
            CalculateDamage(skill, target, damage, false, ref result);
        }

        /// <summary>
        /// The event args are built and raised only when a handler is subscribed; the profiler
        /// label carries the delegate's method name.
        /// </summary>
        void TriggerCalculateResultEvent(SkillResult result)
        {
            if (OnResult != null)
            {
                GameDebug.BeginSample("CalculateResultEvent " + OnResult.Method.Name);

                if (OnResult != null)
                {
                    SkillResultArgs e = new SkillResultArgs(result);
                    OnResult(this, e);
                }

                GameDebug.EndSample();
            }
        }

        /// <summary>
        /// Raised once damage is scaled and reduced but before the target receives it, so handlers
        /// see the final Damage in result.FinalDamage.
        /// </summary>
        void TriggerBeforeApplyDamageEvent(SkillResult result)
        {
            if (OnBeforeApplyDamage != null)
            {
                GameDebug.BeginSample("TriggerBeforeApplyDamageEvent " + OnBeforeApplyDamage.Method.Name);

                if (OnBeforeApplyDamage != null)
                {
                    SkillResultArgs e = new SkillResultArgs(result);
                    OnBeforeApplyDamage(this, e);
                }

                GameDebug.EndSample();
            }
        }

        /// <summary>
        /// Reports a miss when its own roll exceeds the caster's hit rate: a hit rate of 0.8 misses
        /// on rolls above 0.8. Other skill types get false.
        /// </summary>
        bool CheckMiss(Skill skill, Character target)
        {
            float fRandom = UnityEngine.Random.Range(0.0f, 1.0f);

            if (skill.SkillType == SkillType.NormalAttck)
            {
                ActorAttribute attr = skill.Caster.Stats.GetStat<ActorAttribute>(ActorStatType.HitRate);

                if (fRandom > attr.StatValue)
                {
                    return true;
                }
            }

            return false;
        }

        void CalculateDamage(Buff buff, Character target, SkillDamage damage, ref SkillResult result)
        {
            // Both overloads take the Damage from the shared pool, and DoCalculateDamage hands it
            // back after one use.
            Damage dmg  = ObjectPool<Damage>.GetInstance().GetObjectFromPool(buff, damage.DamageType, damage.Value);
            DoCalculateDamage(dmg, buff.Caster, target, false, ref result);
        }

        void CalculateDamage(Skill skill, Character target, SkillDamage damage, bool isCritical, ref SkillResult result)
        {
            Damage dmg = ObjectPool<Damage>.GetInstance().GetObjectFromPool(skill, damage.DamageType, damage.Value, isCritical);
            DoCalculateDamage(dmg, skill.Caster, target, isCritical, ref result);
        }

        void DoCalculateDamage(Damage dmg, Character caster, Character target, bool isCritical, ref SkillResult result)
        {
            GameDebug.BeginSample("SkillCalculateor.CalculateDamage");

            // The multiplier is one plus the caster's critical damage stat, so 100 damage with a
            // stat of 0.5 becomes 150. A caster without the stat gets one created with base 1.0,
            // and 100 becomes 200.
            if (isCritical)
            {
                ActorAttribute criticalDamage = caster.Stats.GetStat<ActorAttribute>(ActorStatType.CriticalDamage);

                if (criticalDamage == null)
                {
                    criticalDamage = (ActorAttribute)caster.Stats.CreateOrGetStat(ActorStatType.CriticalDamage);
                    criticalDamage.SetBaseValue(1.0f);
                }

                dmg.DamageValue = Mathf.RoundToInt(dmg.DamageValue * (1f + criticalDamage.StatValue));
            }

            // The random spread and the target's reduction act on the value after the critical
            // multiplier.
            dmg.RandomDamage();
            dmg.CalculateReduceDamage(target);

            result.ResultType = SkillResultType.Hit;
            result.FinalDamage = dmg;
            result.Target = target;

            TriggerBeforeApplyDamageEvent(result);

            target.ApplyDamage(dmg);
            caster.TriggerMadeDamageEvent(dmg, target);
            TriggerCalculateResultEvent(result);

            // The Damage returns to its pool after all handlers have run, so a handler that keeps
            // result.FinalDamage past its event holds an object that may be reused.
            dmg.Recycle();

            GameDebug.EndSample();
        }

        /// <summary>
        /// Any CompareType not listed returns false. Equal compares floats exactly, so values that
        /// differ only by rounding are unequal.
        /// </summary>
        public static bool CompareValue(CompareType compareType, float value1, float value2)
        {
            bool ret = false;

            switch (compareType)
            {
                case CompareType.Equal:
                    ret = value1 == value2;
                    break;

                case CompareType.EqualOrGreater:
                    ret = value1 >= value2;
                    break;

                case CompareType.EqualOrLess:
                    ret = value1 <= value2;
                    break;

                case CompareType.Greater:
                    ret = value1 > value2;
                    break;

                case CompareType.Less:
                    ret = value1 < value2;
                    break;
            }

            return ret;
        }
    }
}
