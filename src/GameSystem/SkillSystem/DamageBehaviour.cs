/*
 * Deals skill damage from the buff's caster to each target, either at once or on a timer. A pooled
 * SkillDamage template holds the damage settings. Each hit makes a per-target copy with
 * MakeDamage, hands it to SkillCalculator together with the parent buff, and then recycles it.
 * With a positive TimeInterval, DoPerform starts a Job coroutine instead, which StopBehaviour and
 * Release kill. Settings use fixed int and float slots of a BuffBehaviourAsset, and parameter
 * writes are routed to the template by attribute name.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    public class DamageBehaviour : BuffBehaviour, ISkillDamageBehaviour
    {
        /// <summary>
        /// Damage template, taken from the ObjectPool on first access and returned to the pool in
        /// Release.
        /// </summary>
        private SkillDamage _damage;

        /// <summary>
        /// Damage built in PrePerform for the SelfMultiple link subtype; both Recycle and Release
        /// recycle it.
        /// </summary>
        private SkillDamage _damageToApply;

        private float _timeInterval;

        /// <summary>
        /// The running coroutine for interval damage; null when none is active.
        /// </summary>
        private Utility.JobSystem.Job performJob;

        #region Properties

        [GameParameter("Object")]
        public SkillDamage skillDamage
        {
            get
            {
                // Lazy creation also stamps the current parent buff on the new template, so a
                // template made after the buff is set already points at it.
                if (_damage == null)
                {
                    _damage = ObjectPool<SkillDamage>.GetInstance().GetObjectFromPool();
                    _damage.ParentBuff = ParentBuff;
                }
                return _damage;
            }
            set { _damage = value; }
        }

        public SkillDamage DamageToApply
        {
            get { return _damageToApply; }
            set { _damageToApply = value; }
        }

        public float TimeInterval
        {
            get { return _timeInterval; }
            set { _timeInterval = value; }
        }

        public override Buff ParentBuff
        {
            get { return _parentBuff; }
            set
            {
                // Setting a different parent reads skillDamage, which creates the template if
                // needed, and relinks it to the new buff; assigning the same buff again does
                // nothing.
                if (_parentBuff != value)
                {
                    _parentBuff = value;
                    skillDamage.ParentBuff = _parentBuff;
                }
            }
        }

        #endregion

        #region Common Functions

        public override void PrePerform()
        {
            // Only SelfMultiple precomputes a damage. It is aimed at the buff owner rather than a
            // target and is based on the final damage of the buff's last skill result when there
            // is one.
            if (skillDamage.DamageLinkSubType == SkillDamageLinkSubType.SelfMultiple)
            {
                Damage lastDamage = null;
                if (ParentBuff.lastSkillResult != null)
                {
                    lastDamage = ParentBuff.lastSkillResult.Result.FinalDamage;
                }

                DamageToApply = skillDamage.MakeDamage(ParentBuff.Caster, ParentBuff.Owner, lastDamage, false);
            }
        }

        public override void DoPerform()
        {
            base.DoPerform();

            if (TimeInterval > 0)
            {
                // Kills any earlier job so a repeated perform does not leave two timers dealing
                // damage.
                if (performJob != null)
                {
                    performJob.KillJob();
                }

                performJob = Utility.JobSystem.Job.Make(DamagePerformJob());
            }
            else
            {
                PerformDamage();
            }
        }

        public override void StopBehaviour()
        {
            base.StopBehaviour();

            if (performJob != null)
            {
                performJob.KillJob();
                performJob = null;
            }
        }

        public override void Release()
        {
            base.Release();

            if (_damage != null)
            {
                _damage.Recycle();
                _damage = null;
            }
            if (_damageToApply != null)
            {
                _damageToApply.Recycle();
                _damageToApply = null;
            }
            if (performJob != null)
            {
                performJob.KillJob();
                performJob = null;
            }
        }

        private void PerformDamage()
        {
            List<Character> targets = GetTargets();
            foreach (Character target in targets)
            {
                Damage lastDamage = null;
                if (ParentBuff.lastSkillResult != null)
                {
                    lastDamage = ParentBuff.lastSkillResult.Result.FinalDamage;
                }
                // Each target gets its own damage instance, based on the last skill result's final
                // damage when one exists.
                SkillDamage skillDamagetoApply = skillDamage.MakeDamage(ParentBuff.Caster, target, lastDamage, false);

                SkillCalculator.Instance.SourceBehaviour = this;

                SkillCalculator.Instance.StartCalculate(
                    ParentBuff,
                    skillDamagetoApply,
                    target);
                // The per-target copy is returned to its pool once the calculation has run.
                skillDamagetoApply.Recycle();
            }

            // Beginning and Ending timings are one-shot, so the behaviour stops itself after a
            // single pass over the targets.
            if (this.Timing == BuffTiming.Beginning || this.Timing == BuffTiming.Ending)
            {
                StopBehaviour();
            }
        }

        private IEnumerator DamagePerformJob()
        {
            // BeginToEnd repeats every TimeInterval seconds until the job is killed; any other
            // timing waits one interval and hits once. For example, TimeInterval 0.5 with
            // BeginToEnd hits at 0.5 s, 1.0 s, 1.5 s and so on.
            if (Timing == BuffTiming.BeginToEnd)
            {
                while (true)
                {
                    yield return new UnityEngine.WaitForSeconds(TimeInterval);
                    PerformDamage();
                }
            }
            else
            {
                yield return new UnityEngine.WaitForSeconds(TimeInterval);
                PerformDamage();
            }
        }

        #endregion

        #region Serialization

        public override void InitWithAsset(BuffBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            // This slot layout must match MakeAsset. Ints 0 to 4 are damage type, base value, link
            // stat, link subtype and link type; float 0 is the link value and float 1 is the
            // interval.
            skillDamage.DamageType = (SkillDamageType)asset.GetParamInt(0);
            skillDamage.BaseValue = asset.GetParamInt(1);
            skillDamage.LinkStat = (ActorStatType)asset.GetParamInt(2);
            skillDamage.DamageLinkSubType = (SkillDamageLinkSubType)asset.GetParamInt(3);
            skillDamage.LinkType = (DamageLinkType)asset.GetParamInt(4);
            skillDamage.LinkValue = asset.GetParamFloat(0);
            skillDamage.ParentBuff = this.ParentBuff;

            TimeInterval = asset.GetParamFloat(1);

            // Nested damage data lives in asset.BuffDamage and is loaded after the flat slots.
            skillDamage.InitWithAsset(asset.BuffDamage);
        }

        public override BuffBehaviourAsset MakeAsset(BuffBehaviourAsset asset)
        {
            asset = base.MakeAsset(asset);
            asset.SetParamInt(0, (int)skillDamage.DamageType);
            asset.SetParamInt(1, skillDamage.BaseValue);
            asset.SetParamInt(2, (int)skillDamage.LinkStat);
            asset.SetParamInt(3, (int)skillDamage.DamageLinkSubType);
            asset.SetParamInt(4, (int)skillDamage.LinkType);
            asset.SetParamFloat(0, skillDamage.LinkValue);
            asset.SetParamFloat(1, TimeInterval);

            skillDamage.MakeAsset(asset.BuffDamage);

            return asset;
        }

        public override void CopyFrom(BuffBehaviour beh)
        {
            base.CopyFrom(beh);
            DamageBehaviour beff = beh as DamageBehaviour;
            if (beff != null)
            {
                // The template is cloned so the two behaviours do not share one pooled
                // SkillDamage.
                this.skillDamage = beff.skillDamage.Clone();
                TimeInterval = beff.TimeInterval;
            }
        }

        public override bool ApplyParam(int id, System.Reflection.PropertyInfo propInfo, object param)
        {
            // Routes a parameter by the Name of its GameParameter attribute. SkillDamage goes to
            // the template, DamageModifier goes to the template's modifier with the given id, and
            // anything else goes to the base class. The first matching attribute decides.
            object[] attrArray = propInfo.GetCustomAttributes(true);
            foreach (object attrObj in attrArray)
            {
                GameParameter attr = attrObj as GameParameter;
                if (attr != null)
                {
                    if (attr.Name == "SkillDamage")
                    {
                        return skillDamage.ApplyParam(propInfo, param);
                    }
                    else if (attr.Name == "DamageModifier")
                    {
                        return skillDamage.ApplyDamageModifierParam(id, propInfo, param);
                    }
                }
            }

            return base.ApplyParam(id, propInfo, param);
        }

        public override bool AddParam(int id, System.Reflection.PropertyInfo propInfo, object param)
        {
            // Same routing as ApplyParam, but it calls the template's Add methods.
            object[] attrArray = propInfo.GetCustomAttributes(true);
            foreach (object attrObj in attrArray)
            {
                GameParameter attr = attrObj as GameParameter;
                if (attr != null)
                {
                    if (attr.Name == "SkillDamage")
                    {
                        return skillDamage.AddParam(propInfo, param);
                    }
                    else if (attr.Name == "DamageModifier")
                    {
                        return skillDamage.AddDamageModifierParam(id, propInfo, param);
                    }
                }
            }

            return base.AddParam(id, propInfo, param);
        }

        public override BuffTiming GetNextBehaviourTiming()
        {
            BuffTiming timing = base.GetNextBehaviourTiming();
            // A damage behaviour with no following timing is followed at ResultHit.
            if (timing == BuffTiming.None)
            {
                timing = BuffTiming.ResultHit;
            }
            
            return timing;
        }
        #endregion

        public override void Recycle()
        {
            // Only the precomputed damage is given back here; the template is recycled in Release.
            if (_damageToApply != null)
            {
                _damageToApply.Recycle();
                _damageToApply = null;
            }

            base.Recycle();
        }

    }
}
