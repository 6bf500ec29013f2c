/*
 * SkillConditionCalculation listens to every result SkillCalculator publishes and reacts only to
 * the ones that pass its filters. The first filter is the result's source: the skill's type, or
 * Buff for buff results. The second is the target: with a Self target the result must land on the
 * caster with a matching result type; otherwise it must be caused by the parent skill's caster. A
 * match on a top-level condition (ParentId 0) opens a timed window during which CheckCondition
 * returns true. A match on a condition tied to a behaviour runs that behaviour directly instead.
 * The subscription is added in InitCondition and removed in ShutDown, so these must be paired.
 */
using GameSystem;
using GameSystem.SkillSystem;
using System.Collections;
using UnityEngine;
using Utility.JobSystem;

namespace GameSystem.SkillSystem
{
    public class SkillConditionCalculation : SkillCondition
    {
        private SkillResultType _resultType;
        private SkillType _skillType;
        /// <summary>
        /// Seconds that IsActive stays true after a match.
        /// </summary>
        private float _activeTime;


        public SkillConditionCalculation()
            : base()
        {
        }

        public SkillResultType ResultType
        {
            get { return _resultType; }
            set { _resultType = value; }
        }

        public SkillType ResultSourceType
        {
            get { return _skillType; }
            set { _skillType = value; }
        }


        //The time this Condition keep active after triggered
        public float ActiveTime
        {
            get { return _activeTime; }
            set { _activeTime = value; }
        }

        /// <summary>
        /// Coroutine for the current active window; null when no window is running.
        /// </summary>
        private Job activeJob;

        //This value not saved in asset, it can be used in stateful Skill.
        bool _isActive;
        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        public override SkillConditionType ConditionType
        {
            get { return SkillConditionType.SkillConditionCalculation; }
        }

        public override void InitWithAsset(SkillConditionAsset asset)
        {
            base.InitWithAsset(asset);

            // Slot layout: int 0 is the result type, int 1 the source skill type, float 0 the
            // active time. MakeAsset writes the same slots.
            ResultType = (SkillResultType)asset.GetParamInt(0);
            ResultSourceType = (SkillType)asset.GetParamInt(1);

            ActiveTime = asset.GetParamFloat(0);
        }

        public override SkillConditionAsset MakeAsset(SkillConditionAsset asset)
        {
            asset = base.MakeAsset(asset);

            asset.SetParamInt(0, (int)ResultType);
            asset.SetParamInt(1, (int)ResultSourceType);

            asset.SetParamFloat(0, ActiveTime);
            return asset;
        }

        public override void InitCondition()
        {
            base.InitCondition();

            BindEvents();
        }

        public override void ShutDown()
        {
            base.ShutDown();
            UnbindEvents();
        }

        public void BindEvents()
        {
            // The event belongs to a shared singleton, so each bind needs a matching unbind.
            // Binding twice would handle each result twice.
            SkillCalculator.Instance.OnResult += OnSkillResultCallback;
        }

        public void UnbindEvents()
        {
            SkillCalculator.Instance.OnResult -= OnSkillResultCallback;
        }

        private void OnSkillResultCallback(object sender, SkillResultArgs e)
        {
            // A condition detached from its skill unsubscribes itself on the next result instead
            // of reacting.
            if (ParentSkill == null)
            {
                UnbindEvents();
                return;
            }

            //Only results coming from the required source type are taken into account
            if (ResultSourceType != SkillType.None)
            {
                // With a source type set, skill results must match it exactly, and buff results
                // pass only when it is Buff. A result with neither a skill nor a buff passes.
                // SkillType.None disables this filter.
                if (e.Result.skill != null)
                {
                    if (e.Result.skill.SkillType != this.ResultSourceType)
                    {
                        return;
                    }
                }
                else if (e.Result.buff != null)
                {
                    if (ResultSourceType != SkillType.Buff)
                    {
                        return;
                    }
                }
            }

            bool condition = false;


            // For Self, the result must hit the caster and have the configured ResultType. For
            // every other target type, ResultType is not checked; only the causing skill's or
            // buff's caster must match.
            switch (TargetType)
            {
                case SkillTargetType.Self:
                    //The skill require target self, the result target should also be self.
                    if (e.Result.Target == ParentSkill.Caster)
                    {
                        //Check result type
                        if (e.Result.ResultType == ResultType)
                        {
                            condition = true;
                        }
                    }
                    break;
                default:
                    //The skill require target other, the damage caster should be self
                    if (e.Result.skill != null)
                    {
                        if (e.Result.skill.Caster == ParentSkill.Caster)
                        {
                            condition = true;
                        }
                    }
                    else if (e.Result.buff != null)
                    {
                        if (e.Result.buff.Caster == ParentSkill.Caster)
                        {
                            condition = true;
                        }
                    }
                    break;
            }


            //update state
            if (condition)
            {
                //Do active
                if (ParentId == 0)
                {
                    // Top-level condition: open or restart the timed window.
                    DoActive();
                }
                //Perform paused skill behaviour
                else
                {
                    // Behaviour-bound condition: run the first behaviour whose Id equals ParentId.
                    // If none matches, nothing happens.
                    foreach (SkillBehaviour behaviour in ParentSkill.SkillBehaviours)
                    {
                        if (behaviour.Id == ParentId)
                        {
                            behaviour.Perform();
                            break;
                        }
                    }
                }
            }
        }

        private void DoActive()
        {
            // A new match restarts the window rather than stacking it. With ActiveTime 3, matches
            // at t=0 and t=2 keep IsActive true until t=5.
            if (activeJob != null)
            {
                activeJob.KillJob();
            }
            activeJob = Job.Make(DoActiveJob());
        }

        private IEnumerator DoActiveJob()
        {
            IsActive = true;
            yield return new WaitForSeconds(ActiveTime);
            IsActive = false;
            // Clearing the job on a normal finish lets the next DoActive skip KillJob.
            activeJob = null;
        }

        public override bool CheckCondition()
        {
            // Behaviour-bound conditions always pass here; their gating happens in the callback,
            // which calls Perform.
            if (ParentId > 0)
            {
                return true;
            }

            return IsActive;
        }

        public override void CopyFrom(SkillComponent comp)
        {
            base.CopyFrom(comp);
            SkillConditionCalculation otherComp = comp as SkillConditionCalculation;
            if (otherComp != null)
            {
                // IsActive is runtime state, not saved in the asset, so it is copied here;
                // activeJob is not copied.
                IsActive = otherComp.IsActive;
            }
        }

        public override void Recycle()
        {
            // Unsubscribe from SkillCalculator before base recycling, so a pooled instance
            // receives no results.
            ShutDown();

            base.Recycle();
        }

    }

}
