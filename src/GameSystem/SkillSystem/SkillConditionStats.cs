/*
 * SkillConditionStats reads a stat on each target from GetTargets and compares it against
 * CompareValue using SkillCalculator.CompareValue. It passes as soon as any one target matches,
 * and an empty target list fails. Vital stats can be read as the current value, the maximum, or
 * current divided by maximum; other stats use the attribute's StatValue. The settings are stored
 * in int slots 0 to 2 and float slot 0.
 */
using GameSystem;
using System.Collections.Generic;
using UnityEngine;

namespace GameSystem.SkillSystem
{
	public class SkillConditionStats : SkillCondition
    {

        private ActorStatType _statType;
        private ActorStatValueType _statValueType;
        private CompareType _compareType;
        
        private float _compareValue;

        public SkillConditionStats()
            : base()
        {
        }

        public ActorStatType StatType
        {
            get { return _statType; }
            set { _statType = value; }
        }

        public ActorStatValueType StatValueType
        {
            get { return _statValueType; }
            set { _statValueType = value; }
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

        public override SkillConditionType ConditionType
        {
            get { return SkillConditionType.SkillConditionStats; }
        }

        public override bool CheckCondition()
        {
            List<Character> targets = GetTargets();
            // Declared outside the loop. A vital read with an unlisted value type, or Ratio with a
            // zero maximum, therefore compares the previous target's value, or 0 for the first
            // target.
            float statValue = 0;
            foreach (Character target in targets)
            {
                if (ActorStat.IsVital(StatType))
                {
                    ActorVital vital = target.Stats.GetStat<ActorVital>(StatType);
                    switch (StatValueType)
                    {
                        case ActorStatValueType.CurrentValue:
                            statValue = vital.CurrentValue;
                            break;
                        case ActorStatValueType.MaxValue:
                            statValue = vital.StatValue;
                            break;
                        case ActorStatValueType.Ratio:
                            // Ratio is skipped when the maximum is zero, which avoids dividing by
                            // zero.
                            if (vital.StatValue != 0)
                            {
                                statValue = vital.CurrentValue / vital.StatValue;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    ActorAttribute attribute = target.Stats.GetStat<ActorAttribute>(StatType);
                    statValue = attribute.StatValue;
                }

                // Returns on the first target that matches, so later targets are not read.
                if (SkillCalculator.CompareValue(compareType, statValue, CompareValue))
                {
                    return true;
                }
            }

            return false;
        }

        public override void InitWithAsset(SkillConditionAsset asset)
        {
            base.InitWithAsset(asset);

            this.StatType = (ActorStatType)asset.GetParamInt(0);
            this.compareType = (CompareType)asset.GetParamInt(1);
            this.StatValueType = (ActorStatValueType)asset.GetParamInt(2);           
            this.CompareValue = asset.GetParamFloat(0);
        }

        public override SkillConditionAsset MakeAsset(SkillConditionAsset asset)
        {
            base.MakeAsset(asset);
            // Slots match InitWithAsset: int 0 is the stat type, int 1 the compare type, int 2 the
            // value type, float 0 the threshold.
            asset.SetParamFloat(0, CompareValue);
            asset.SetParamInt(0, (int)StatType);
            asset.SetParamInt(1, (int)compareType);
            asset.SetParamInt(2, (int)StatValueType);
            return asset;
        }
    }
}
