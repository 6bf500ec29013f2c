/*
 * Level scaler whose value grows linearly with level from zero, using a single ratio taken from
 * the asset's first float parameter.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public class SkillLevelScalerRatio : SkillLevelScaler
    {
        public SkillLevelScalerRatio()
            : base()
        {
            Type = SkillLevelScalerType.Ratio;
        }
        /// <summary>
        /// Sets the ratio directly without an asset, so ComponentId and PropType stay at their
        /// defaults.
        /// </summary>
        public SkillLevelScalerRatio(float ratio)
            : base()
        {
            Type = SkillLevelScalerType.Ratio;
            _ratio = ratio;
        }

        private float _ratio;

        public float Ratio
        {
            get
            {
                return _ratio;
            }
            set
            {
                _ratio = value;
            }
        }

        /// <summary>
        /// Level 1 gives 0 and each further level adds Ratio, so ratio 0.5 at Level 5 gives 2.0. No
        /// LevelMax cap is applied.
        /// </summary>
        public override float Value
        {
            get
            {
                if (Level >= 1)
                {
                    return (Level - 1) * _ratio;
                }

                return 0;
            }
        }

        public override void ScaleStat(int level)
        {
            this.Level = level;
        }

        public override void CopyFrom(SkillLevelScaler scaler)
        {
            base.CopyFrom(scaler);

            // A Data source leaves the ratio unchanged.
            SkillLevelScalerRatio sr = scaler as SkillLevelScalerRatio;
            if (sr != null)
            {
                this._ratio = sr._ratio;
            }
        }

        public override void InitWithAsset(SkillLevelScalerAsset asset)
        {
            base.InitWithAsset(asset);

            this.Ratio = asset.GetParamFloat(0);
        }
    }
}
