/*
 * Level scaler whose Value is the level raised to an exponent taken from parameter slot 0 of its
 * asset.
 */
using System;
using UnityEngine;

namespace GameSystem
{
    public class StatLevelScalerPower : StatLevelScaler
    {
        private float _power;

        public StatLevelScalerPower()
        {
            this.Type = StatLevelScalerType.Power;
        }

        public StatLevelScalerPower(float ratio)
        {
            this.Type = StatLevelScalerType.Power;
            _power = ratio;
        }

        public override float Value
        {
            get
            {
                // Level 4 with exponent 0.5 gives 2; level 0 with a negative exponent gives
                // infinity.
                return Mathf.Pow(this.Level, _power);
            }
        }

        public override void ScaleStat(int level)
        {
            Level = level;
        }

        public override void InitWithAsset(StatLevelScalerAsset asset)
        {
            base.InitWithAsset(asset);
            _power = asset.GetParamFloat(0);
        }

        public override void CopyFrom(StatLevelScaler scaler)
        {
            base.CopyFrom(scaler);
            var casted = (StatLevelScalerPower)scaler;
            if(casted != null)
            {
                _power = casted._power;
            }
        }
    }
}
