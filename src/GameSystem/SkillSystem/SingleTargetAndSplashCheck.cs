/*
 * Runs a hit check for a skill. It collects characters of the chosen alignment within CheckRadius
 * of a centre point, can narrow them to a forward sector, drops dead ones and caps them at
 * TargetMax. The survivors go into one SkillBehaviourResult with the cast target moved first.
 * DoPerform replaces the skill's earlier results with this one, then raises OnAddResult and then
 * the finish event, so subscribers see the result before the behaviour ends.
 * GetNextBehaviourTiming turns NoCare into Hitting.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace GameSystem.SkillSystem
{
    public class SingleTargetAndSplashCheck : SkillBehaviour, ISkillBehaviourCheckResult
    {
        //触发事件
        public event System.EventHandler<BehaviourCheckResultArgs> OnAddResult;

        //检测相关参数
        private SkillPosition _checkPosType;
        private float _checkRadius;
        private int _checkAngle;
        private int _targetMax;
        private Vector3 _checkPos;
        private SkillAlignment _skillAlignment;    // 记录技能阵营

        // 记录技能阵营
        public SkillAlignment SkillAlignment
        {
            set { _skillAlignment = value; }
            get { return _skillAlignment; }
        }

        public SkillPosition CheckPosType
        {
            get { return _checkPosType; }
            set { _checkPosType = value; }
        }

        [GameParameter]
        public float CheckRadius
        {
            get { return _checkRadius; }
            set { _checkRadius = value; }
        }

        [GameParameter]
        public int CheckAngle
        {
            get { return _checkAngle; }
            set { _checkAngle = value; }
        }

        [GameParameter]
        public int TargetMax
        {
            get { return _targetMax; }
            set { _targetMax = value; }
        }

        public Vector3 CheckPos
        {
            get { return _checkPos; }
            set { _checkPos = value; }
        }

        /// <summary>
        /// Int slots 0–3 hold alignment, position type, angle and target cap, and float 0 holds the
        /// radius; InitWithAsset reads the same slots back.
        /// </summary>
        public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
        {
            base.MakeAsset(asset);

            asset.SetParamInt(0, (int)SkillAlignment);
            asset.SetParamInt(1, (int)CheckPosType);
            asset.SetParamInt(2, CheckAngle);
            asset.SetParamInt(3, TargetMax);
            asset.SetParamFloat(0, CheckRadius);
            return asset;
        }

        public override void InitWithAsset(SkillBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            this.SkillAlignment = (SkillAlignment)asset.GetParamInt(0);
            this.CheckPosType = (SkillPosition)asset.GetParamInt(1);
            this.CheckAngle = asset.GetParamInt(2);
            this.TargetMax = asset.GetParamInt(3);
            this.CheckRadius = asset.GetParamFloat(0);
        }

        public SingleTargetAndSplashCheck() : base() { }

        public SingleTargetAndSplashCheck(SkillTiming timing) : base()
        {
            this.Timing = timing;
        }

        public override void DoPerform()
        {
            // With no skill or caster this returns before base.DoPerform and without raising the
            // finish event.
            if (this.ParentSkill == null || this.ParentSkill.Caster == null)
            {
                //施法者不存在，不执行行为
                return;
            }
            base.DoPerform();
            if (ParentSkill.Caster.OwnerActor == null)
            {
                TriggerBehaviourFinishEvent();
                return;
            }
            if (ParentSkill.Caster == null)
            {
                //施法者不存在，自动结束行为
                TriggerBehaviourFinishEvent();
                return;
            }

            // Every early return happens before this call, so each BeginSample here is matched by
            // the EndSample at the end.
            GameDebug.BeginSample("SingleTargetAndSplashCheck.DoPerform");

            //首先计算中心点位置
            if (CheckPosType == SkillPosition.PosCaster)
            {
                //攻击者位置
                this.CheckPos = ParentSkill.Caster.OwnerActor.transform.position;
            }
            else if (CheckPosType == SkillPosition.PosHelpPoint)
            {
                // The help-point mode uses the caster's root position, the same as PosCaster.
                this.CheckPos = ParentSkill.Caster.OwnerActor.transform.position;
            }
            else if (CheckPosType == SkillPosition.PosParent)
            {
                //父对象位置
                if (ParentTransform != null)
                {
                    // Without a ParentTransform, CheckPos keeps whatever value it already had.
                    this.CheckPos = ParentTransform.position;
                }
            }
            else
            {
                //全场
                if (ParentTransform != null)
                {
                    this.CheckPos = ParentTransform.position;
                }
                else
                {
                    this.CheckPos = ParentSkill.Caster.OwnerActor.transform.position;
                }
            }

            // Results from earlier behaviours are discarded, so later readers of SkillResults see
            // only this check.
            List<Character> targets = ActorManager.Instance.CheckSphereCharacter(ParentSkill.Caster, this.CheckPos, this.CheckRadius, this.SkillAlignment);
            ParentSkill.SkillResults.Clear();

            //攻击行为的结果：一个击中效果，多个受击者
            SkillBehaviourResult result = new SkillBehaviourResult();
            foreach (Character target in targets)
            {
                //检测扇形
                if (this.CheckAngle > 0 && this.CheckAngle < 360)
                {
                    Vector3 forward = ParentSkill.Caster.OwnerActor.transform.forward;
                    Vector3 v = target.OwnerActor.transform.position - ParentSkill.Caster.OwnerActor.transform.position;
                    float angle = Vector3.Angle(forward, v);
                    if (angle * 2 > this.CheckAngle)
                    {
                        continue;
                    }
                }

                Actor actor = target.OwnerActor;

                if (actor != null)
                {
                    if (actor.Chara.IsDead())
                    {
                        continue;
                    }

                    // The cast target is added with 0 and every other target with 1.
                    if (actor.Chara == ParentSkill.CastTarget)
                    {
                        //第一个击中目标就是施法目标
                        result.AddTarget(actor.Chara, this.CheckPos, 0);
                    }
                    else
                    {
                        //溅射目标
                        result.AddTarget(actor.Chara, this.CheckPos, 1);
                    }
                }

                //限定目标数最大值
                if (TargetMax > 0 && result.Targets.Count >= TargetMax)
                {
                    // The cap counts only targets actually added, and 0 or less means no cap.
                    // Because the list is cut in order, the cast target may be left out, and then
                    // the reorder below finds nothing to move.
                    break;
                }
            }

			//确保战斗目标排序在表的最前面，便于后续对主战斗目标操作，如，特效挂点等
			if (result.Targets.Count > 0 && result.Targets [0].Target != ParentSkill.CastTarget) 
			{
                // Moves the cast target from its position in the list to index 0, keeping the
                // order of the others.
                SkillResultTarget target = null;
				for (int i = 0; i < result.Targets.Count; i++) 
				{
					if (result.Targets [i].Target == ParentSkill.CastTarget) 
					{
						target = result.Targets [i];
                        result.Targets.RemoveAt(i);
                        break;
					}
				}
                if (target != null)
                {
                    result.Targets.Insert(0, target);
                }
			}

            // The result records its source behaviour before being added, so handlers can tell
            // which check produced it.
            result.FromBehaviour = this;
            ParentSkill.AddResult(result);

            //出现结果后立即触发事件
            TriggerAddResultEvent(new BehaviourCheckResultArgs(result));

            //攻击检测行为直接播放
            TriggerBehaviourFinishEvent();

            GameDebug.EndSample();
        }

        private void TriggerAddResultEvent(BehaviourCheckResultArgs arg)
        {
            if (OnAddResult != null)
            {
                // The sample label uses the method name of the last subscriber, since a multicast
                // delegate's Method refers to its last entry.
                GameDebug.BeginSample("TriggerAddResultEvent " + OnAddResult.Method.Name);
                OnAddResult(this, arg);
                GameDebug.EndSample();
            }
        }

        public override void ClearEvents()
        {
            base.ClearEvents();
            // Drops every subscriber, so a reused behaviour starts with no handlers.
            OnAddResult = null;
        }

        public override SkillTiming GetNextBehaviourTiming()
        {
            SkillTiming timing = base.GetNextBehaviourTiming();
            // An explicitly set timing is kept; only NoCare is replaced.
            if (timing == SkillTiming.NoCare)
            {
                //检测行为默认播放受击行为
                timing = SkillTiming.Hitting;
            }

            return timing;
        }
    }
}
