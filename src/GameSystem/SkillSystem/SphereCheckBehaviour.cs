/*
 * Behaviour that finds characters matching skillAlignment within Radius of the buff owner's
 * position. It can skip the owner, caps the count at TargetMax, and records the targets as the
 * parent buff's only behaviour result. OnAddTargetResult listeners receive that result when at
 * least one target was hit. Radius, TargetMax, alignment and ExcludeOwner round-trip through float
 * 0, integer 1, integer 0 and bool 0 of the asset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public class SphereCheckBehaviour : BuffBehaviour, ICheckTargetBehaviour
    {
        
        private bool _excludeOwner;
        private float _radius;
        private SkillAlignment _skillAlignment;
        private int _targetMax;

        /// <summary>
        /// 添加到命中目标列表时发生
        /// </summary>
        public event EventHandler<BuffTargetResultArg> OnAddTargetResult;

        /// <summary>
        /// 范围检测半径
        /// </summary>
        [GameParameter("Buff")]
        public float Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }
		/// <summary>
		/// 范围检测目标人数限制
		/// </summary>
		[GameParameter("Buff")]
		public int TargetMax {
			get { return _targetMax;  }
			set { _targetMax = value;  }
		}
		/// <summary>
		///范围检测是否排除自身
		/// </summary>
		public bool ExcludeOwner
        {
            get { return _excludeOwner; }
            set { _excludeOwner = value; }
        }
        public SkillAlignment skillAlignment
        {
            get { return _skillAlignment; }
            set { _skillAlignment = value; }
        }

        public override void CopyFrom(BuffBehaviour beh) {
            base.CopyFrom(beh);
            SphereCheckBehaviour scb = beh as SphereCheckBehaviour;
            Radius = scb.Radius;
            skillAlignment = scb.skillAlignment;
            this.TargetMax = scb.TargetMax;
            ExcludeOwner = scb.ExcludeOwner;
        }

        public override void ClearCallbacks()
        {
            base.ClearCallbacks();
            OnAddTargetResult = null;
        }

        public override void InitWithAsset(BuffBehaviourAsset asset) {
            base.InitWithAsset(asset);
            skillAlignment = (SkillAlignment)asset.GetParamInt(0);
			TargetMax = asset.GetParamInt(1);
			Radius = asset.GetParamFloat(0);
			ExcludeOwner = asset.GetParamBool(0);
		}

        public override BuffBehaviourAsset MakeAsset(BuffBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamFloat(0, Radius);
            asset.SetParamInt(0, (int)skillAlignment);
			asset.SetParamInt(1, TargetMax);
			asset.SetParamBool(0, ExcludeOwner);
			return asset;
        }

        public override void DoPerform()
        {
            base.DoPerform();

            if (ParentBuff.Owner == null || ParentBuff.Owner.OwnerActor == null) return;
            List<Character> chars = ActorManager.Instance.CheckSphereCharacter(ParentBuff.Owner, ParentBuff.Owner.OwnerActor.transform.position, Radius, skillAlignment);
            BuffBehaviourResult r = new BuffBehaviourResult();
            r.FromBehaviour = this;
            r.HandledCount = 1;
            bool hitSuccess = false;

            // With a cap, the list is shuffled by giving each character a random key from 0 to 99,
            // and OrderBy keeps equal keys in their original order. With no cap (0 or less), every
            // found character is kept in query order.
            if (TargetMax > 0)
            {
                chars = chars.OrderBy(x => UnityEngine.Random.Range(0, 100)).ToList();
            }

            foreach (Character c in chars)
            {
                // The owner is skipped before the cap is checked, so it never uses a slot: with
                // five found, the owner among them, ExcludeOwner on and TargetMax 2, two other
                // characters are kept.
                if (ExcludeOwner && c == ParentBuff.Owner) continue;
                SkillResultTarget rt = new SkillResultTarget(c);
                r.Targets.Add(rt);
                hitSuccess = true;


                if (TargetMax > 0 && r.Targets.Count >= TargetMax)
                {
                    break;
                }
            }

            // Clearing first means anything reading BehaviourResults afterwards sees only this
            // check's targets, even when none were found.
            ParentBuff.BehaviourResults.Clear();
            ParentBuff.BehaviourResults.Add(r);
            if (hitSuccess && OnAddTargetResult != null)
                OnAddTargetResult(this, new BuffTargetResultArg(r));

            // One-shot timings stop right after the check; other timings leave the behaviour
            // running.
            if (Timing == BuffTiming.Beginning || Timing == BuffTiming.Ending)
            {
                StopBehaviour();
            }
        }
    }
}
