/*
 * An AI check that passes when at least one of the skill's targets has a stat that meets a
 * comparison against a fixed value. Vital stats are compared as a fraction of their maximum, and
 * other attributes by their raw value. The stat type, comparison kind and threshold are stored in
 * the asset's generic parameter slots: int slot 0, int slot 1 and float slot 0. InitWithAsset and
 * MakeAsset must keep that slot layout in step.
 */
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 目标属性AI
    /// </summary>
    public class SkillAIStat : SkillAI
    {
        private ActorStatType _statType;
        private CompareType _compareType;
        private float _compareValue;

        /// <summary>
        /// Fixes the AI type so that saved assets made from this object route back to this
        /// subclass.
        /// </summary>
        public SkillAIStat()
        {
            AIType = SkillAIType.Stat;
        }

        public ActorStatType StatType
        {
            get { return _statType; }
            set { _statType = value; }
        }

        public CompareType compareType
        {
            get { return _compareType; }
            set { _compareType = value; }
        }

        public float CompareValue
        {
            get { return _compareValue; }
            set { _compareValue = value; }
        }

        /// <summary>
        /// Returns on the first target that passes, so one match is enough. An empty target list
        /// gives false.
        /// </summary>
        public override bool IsValid()
        {
            List<Character> targets = GetTargets();

            if (targets.Count > 0)
            {
                foreach (Character target in targets)
                {
                    float value = 0;
                    if (ActorStat.IsVital(StatType))
                    {
                        ActorVital stat = target.Stats.GetStat<ActorVital>(StatType);
                        // For a vital, the current value is divided by its stat value. With 30 out
                        // of 120 this gives 0.25, so CompareValue for vitals is a fraction rather
                        // than a raw amount.
                        value = stat.CurrentValue / stat.StatValue;
                    }
                    else
                    {
                        ActorAttribute stat = target.Stats.GetStat<ActorAttribute>(StatType);
                        value = stat.StatValue;
                    }
                    // SkillCalculator.CompareValue applies the stored comparison with the target's
                    // value on the left and the threshold on the right.
                    if (SkillCalculator.CompareValue(compareType, value, CompareValue))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public override void InitWithAsset(SkillAIAsset asset)
        {
            base.InitWithAsset(asset);
            // The enums are stored as ints in parameter slots 0 and 1, and the threshold in float
            // slot 0. MakeAsset writes to the same slots.
            StatType = (ActorStatType)asset.GetParamInt(0);
            compareType = (CompareType)asset.GetParamInt(1);
            CompareValue = asset.GetParamFloat(0);
        }

        public override SkillAIAsset MakeAsset(SkillAIAsset asset)
        {
            asset = base.MakeAsset(asset);
            asset.SetParamInt(0, (int)StatType);
            asset.SetParamInt(1, (int)compareType);
            asset.SetParamFloat(0, CompareValue);
            return asset;
        }
    }
}
