/*
 * Condition that reads one stat from the buff owner and compares it with CompareValue. A vital
 * stat can be read as its current value, its maximum, or current divided by maximum, chosen by
 * StatValueType. Any other stat is read as an attribute through its StatValue. Settings use
 * integer parameters 0 to 2 (stat, value kind, compare type) and float parameter 0 (threshold).
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 属性检测条件
    /// </summary>
    public class BuffStatCondition : BuffCondition
    {
        ActorStatType _statType;
        ActorStatValueType _statValueType;
        CompareType _compareType;
        float _compareValue;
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
        [GameParameter("Buff")]
        public float CompareValue 
        {
            get { return _compareValue; }
            set { _compareValue = value; }
        }

        public override BuffConditionType Type
        {
            get { return BuffConditionType.BuffStatCondition; }
        }

        public override bool CheckCondition()
        {
            // Stays 0 when the attribute is not found or the value kind matches no case, so the
            // comparison then runs against 0.
            float val = 0;
            Character chr = ParentBuff.Owner;
            if(ActorStat.IsVital(StatType))
            {
                // For vitals, StatValue serves as the maximum and CurrentValue as the present
                // amount.
                ActorVital vital = chr.Stats.GetStat<ActorVital>(StatType);
                switch (StatValueType)
                {
                    case ActorStatValueType.CurrentValue:
                        val = vital.CurrentValue;
                        break;
                    case ActorStatValueType.MaxValue:
                        val = vital.StatValue;
                        break;
                    // The ratio is a fraction, not a percentage: 30 current of 120 maximum gives
                    // 0.25, so the threshold must be written on that scale.
                    case ActorStatValueType.Ratio:
                        val = vital.CurrentValue / vital.StatValue;
                        break;
                }
            }
            else
            {
                ActorAttribute att = chr.Stats.GetStat<ActorAttribute>(StatType);
                if(att != null)
                {
                    val = att.StatValue;
                }
            }
            if (SkillCalculator.CompareValue(compareType, val, CompareValue))
            {
                return true;
            }
            return false;
        }

        public override void InitWithAsset(BuffConditionAsset asset)
        {
            base.InitWithAsset(asset);
            StatType = (ActorStatType)asset.GetParamInt(0);
            StatValueType = (ActorStatValueType)asset.GetParamInt(1);
            compareType = (CompareType)asset.GetParamInt(2);
            CompareValue = asset.GetParamFloat(0);
        }

        /// <summary>
        /// Slot indices must match InitWithAsset exactly; they are written before base.MakeAsset
        /// adds the shared fields.
        /// </summary>
        public override BuffConditionAsset MakeAsset(BuffConditionAsset asset)
        {
            asset.SetParamInt(0, (int)StatType);
            asset.SetParamInt(1, (int)StatValueType);
            asset.SetParamInt(2, (int)compareType);
            asset.SetParamFloat(0, CompareValue);
            return base.MakeAsset(asset);
        }

    }
}
