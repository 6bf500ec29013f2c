/*
 * Condition that compares the parent buff's SavedValue with a fixed threshold using a CompareType;
 * SaveValueBehaviour is what accumulates SavedValue. The compare type lives in integer parameter 0
 * of the asset and the threshold in float parameter 0.
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 通过buff记录的值作为条件
    /// </summary>
    public class BuffSaveValueCondition : BuffCondition
    {
        private CompareType _compareType;
        private float _compareValue;

        public override BuffConditionType Type
        {
            get { return BuffConditionType.BuffSaveValueCondition; }
        }
        public CompareType ValueCompareType
        {
            get { return _compareType; }
            set { _compareType = value; }
        }
        [GameParameter]
        public float CompareValue
        {
            get { return _compareValue; }
            set { _compareValue = value; }
        }

        public override bool CheckCondition()
        {
            // SavedValue is passed as the first value and CompareValue as the second to the same
            // comparison helper BuffStatCondition uses.
            if (SkillCalculator.CompareValue(ValueCompareType, ParentBuff.SavedValue, CompareValue))
            {
                return true;
            }
            return false;
        }

        public override void InitWithAsset(BuffConditionAsset asset)
        {
            base.InitWithAsset(asset);
            ValueCompareType = (CompareType)asset.GetParamInt(0);
            CompareValue = asset.GetParamFloat(0);
        }

        /// <summary>
        /// Parameters are written before base.MakeAsset, which fills only Id, Name and Type, so
        /// neither step overwrites the other.
        /// </summary>
        public override BuffConditionAsset MakeAsset(BuffConditionAsset asset)
        {
            asset.SetParamInt(0, (int)ValueCompareType);
            asset.SetParamFloat(0, CompareValue);
            return base.MakeAsset(asset);
        }
    }
}
