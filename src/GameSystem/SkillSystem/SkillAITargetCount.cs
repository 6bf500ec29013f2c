/*
 * An AI check that passes when the behaviour's target count satisfies the configured comparison
 * against CompareValue. Zero targets always fail, whatever the comparison. compareType and
 * CompareValue round-trip through int slot 0 and float slot 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
namespace GameSystem.SkillSystem
{
    public class SkillAITargetCount : SkillAI
    {
        private CompareType _compareType;
        private float _compareValue;


        public SkillAITargetCount()
        {
            AIType = SkillAIType.TargetCount;
        }

        public CompareType compareType
        {
            set
            {
                _compareType = value;
            }
            get
            {
                return _compareType;
            }
        }

        public float CompareValue
        {
            set
            {
                _compareValue = value;
            }
            get
            {
                return _compareValue;
            }
        }

        public override bool IsValid()
        {
            var arr = GetTargets();
            // The count is passed as the first operand and CompareValue as the second; the Count >
            // 0 test short-circuits, so the comparison is never made for an empty target list.
            return arr.Count > 0 && SkillCalculator.CompareValue(compareType, arr.Count, CompareValue);
        }

        public override void InitWithAsset(SkillAIAsset asset)
        {
            base.InitWithAsset(asset);

            // The int slot is cast straight to CompareType, so the stored number must match an
            // enum value.
            compareType = (CompareType)asset.GetParamInt(0);
            CompareValue = asset.GetParamFloat(0);
        }

        public override SkillAIAsset MakeAsset(SkillAIAsset asset)
        {
            asset = base.MakeAsset(asset);
            asset.SetParamInt(0, (int)compareType);
            asset.SetParamFloat(0, CompareValue);
            return asset;
        }

    }
}
