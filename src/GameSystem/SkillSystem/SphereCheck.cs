/*
 * Finds characters in a sphere, optionally narrowed to a cone in front of the caster, and reports
 * them as a result of its skill. DoPerform chooses a centre and asks ActorManager for characters
 * within CheckRadius of it. It then filters and caps them, adds the result to the parent skill,
 * raises OnAddResult and signals finish. InitWithAsset and MakeAsset map the settings to asset
 * slots.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using GameSystem;

namespace GameSystem.SkillSystem
{
    public class SphereCheck : SkillBehaviour, ISkillBehaviourCheckResult
    {
        private float           _checkRadius;
        private float           _checkAngle;
        private int             _targetMax;
        private SkillAlignment  _skillAlignment;
        private SkillPosition   _checkPosType;

        private Vector3         _checkPos;

        public float CheckRadius
        {
            get { return _checkRadius; }
            set { _checkRadius = value; }
        }

        public SkillAlignment SkillAlignment
        {
            get { return _skillAlignment; }
            set { _skillAlignment = value; }
        }

        public int TargetMax
        {
            get { return _targetMax; }
            set { _targetMax = value; }
        }

        public SkillPosition CheckPosType
        {
            get { return _checkPosType; }
            set { _checkPosType = value; }
        }

        public float CheckAngle
        {
            get { return _checkAngle; }
            set { _checkAngle = value; }
        }

        public Vector3 CheckPos
        {
            get { return _checkPos; }
            set { _checkPos = value; }
        }

        public event EventHandler<BehaviourCheckResultArgs> OnAddResult;

        public override void DoPerform()
        {
            base.DoPerform();

            // Without a caster actor it returns without adding a result or signalling finish.
            if (ParentSkill.Caster.OwnerActor == null)
            {
                return;
            }

            int layerMask = -1;

            // When run as a projectile's sub-behaviour, the check centres on the projectile. With
            // no ParentTransform, the target type centres on the cast target and every other type
            // (or a target type without a target) on the caster.
            if (ParentTransform != null)
            {
                CheckPos = ParentTransform.position;
            }
            else if (CheckPosType == SkillPosition.PosCaster)
            {
                CheckPos = ParentSkill.Caster.OwnerActor.transform.position;
            }
            else if (CheckPosType == SkillPosition.PosHelpPoint)
            {
                CheckPos = ParentSkill.Caster.OwnerActor.transform.position;
            }
            else if (CheckPosType == SkillPosition.PosTarget && ParentSkill.CastTarget != null && ParentSkill.CastTarget.OwnerActor != null)
            {
                CheckPos = ParentSkill.CastTarget.OwnerActor.transform.position;
            }
            else
            {
                CheckPos = ParentSkill.Caster.OwnerActor.transform.position;
            }

            List<Character> enemies = ActorManager.Instance.CheckSphereCharacter(ParentSkill.Caster, CheckPos, CheckRadius);

            SkillBehaviourResult skillBehaviourResult = new SkillBehaviourResult();

            foreach (var item in enemies)
            {
                // The cone applies only for angles strictly between 0 and 360; at 0 or below, or
                // 360 and above, every character in the sphere is kept.
                if (CheckAngle > 0 && CheckAngle < 360)
                {
                    Vector3 caseterDir = ParentSkill.Caster.OwnerActor.transform.forward;
                    // The cone is measured from the caster's position and facing, even when the
                    // sphere is centred on a projectile or the target.
                    Vector3 targetDir = item.OwnerActor.transform.position - ParentSkill.Caster.OwnerActor.transform.position;

                    float angle = Vector3.Angle(caseterDir, targetDir);

                    // CheckAngle is the full width, so each side gets half: a 90 degree check
                    // keeps targets within 45 degrees of the caster's forward.
                    if (angle * 2 > CheckAngle)
                    {
                        continue;
                    }
                }

                // The cast target is tagged 0 and every other character 1.
                if (item == ParentSkill.CastTarget)
                {
                    skillBehaviourResult.AddTarget(item, CheckPos, 0);
                }
                else
                {
                    skillBehaviourResult.AddTarget(item, CheckPos, 1);
                }

                // A cap of zero or less means no limit. Otherwise characters are taken in the
                // order ActorManager returns them until the cap is reached, so the cast target can
                // be left out.
                if (TargetMax > 0 && skillBehaviourResult.Targets.Count >= TargetMax)
                {
                    break;
                }
            }

            skillBehaviourResult.Targets.OrderBy(m => m.Target == ParentSkill.CastTarget);
            skillBehaviourResult.FromBehaviour = this;

            // The result reaches the skill before listeners are told, and finish is signalled
            // last.
            ParentSkill.AddResult(skillBehaviourResult);

            if (OnAddResult != null)
            {
                OnAddResult(this, new BehaviourCheckResultArgs(skillBehaviourResult));
            }

            TriggerBehaviourFinishEvent();
        }

        public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
        {
            base.MakeAsset(asset);

            asset.SetParamFloat(0, CheckRadius);
            asset.SetParamFloat(1, CheckAngle);
            asset.SetParamInt(0, (int)CheckPosType);
            asset.SetParamInt(1, (int)SkillAlignment);
            asset.SetParamInt(2, TargetMax);

            return asset;
        }

        /// <summary>
        /// Slots match MakeAsset: floats 0 and 1 hold radius and angle, and ints 0 to 2 hold
        /// position type, alignment and target cap.
        /// </summary>
        public override void InitWithAsset(SkillBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            CheckRadius = asset.GetParamFloat(0);
            CheckAngle = asset.GetParamFloat(1);

            CheckPosType = (SkillPosition)asset.GetParamInt(0);
            SkillAlignment = (SkillAlignment)asset.GetParamInt(1);
            TargetMax = asset.GetParamInt(2);
        }
    }
}
