/*
 * Behaviour that exposes a strike event. TriggerStrikeEvent raises OnStrike, and ClearCallbacks
 * drops all listeners. Its asset setup turns on the base class's next-timing fields and fills them
 * from TimeInterval, pointing them at Striking timing unless another type was set.
 */
using System;
using UnityEngine;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 打击逻辑【主要用于给打击事件用(伤害也是利用的这一逻辑计算的)打击触发时机有：
    /// (1)技能的伤害行为上打击过
    /// (2)技能的buff行为停留指定时间记录上次打击时间，到下个打击时间的时候触发</summary>
    public class StrikeBehaviour : BuffBehaviour, IStrikeBehaviour
    {
        private float _interval;
        /// <summary>
        /// 打击事件
        /// </summary>
        public event EventHandler<BuffBehaviourEventArg> OnStrike;

        /// <summary>
        /// 打击时间间隔，0为单次
        /// </summary>
        public float TimeInterval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        public override void InitWithAsset(BuffBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            TimeInterval = asset.GetParamFloat(0);
            // Defaults apply only to unset fields: a zero timing type becomes Striking and a zero
            // count becomes 1. For example, TimeInterval 0.5 sets both delay and interval to 0.5,
            // while 0 leaves them as base.InitWithAsset set them.
            IsTriggerNextTiming = true;
            if (NextTimingType == 0)
            {
                NextTimingType = BuffTiming.Striking;
            }
            if (TimeInterval > 0)
            {
                NextTimingDelay = TimeInterval;
                NextTimingInterval = TimeInterval;
            }
            if (NextTimingCount == 0)
            {
                NextTimingCount = 1;
            }
        }
        
        public override BuffBehaviourAsset MakeAsset(BuffBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamFloat(0, TimeInterval);
            return asset;
        }

        public override void CopyFrom(BuffBehaviour beh)
        {
            base.CopyFrom(beh);
            StrikeBehaviour sbeh = beh as StrikeBehaviour;
            TimeInterval = sbeh.TimeInterval;
        }

        public override void DoPerform() {
            base.DoPerform();
        }

        public override void ClearCallbacks()
        {
            base.ClearCallbacks();
            OnStrike = null;
        }

        public void TriggerStrikeEvent()
        {
            if(OnStrike != null)
            {
                // The event arguments are always null, so listeners must not read them.
                OnStrike(this, null);
            }
        }
    }
}
