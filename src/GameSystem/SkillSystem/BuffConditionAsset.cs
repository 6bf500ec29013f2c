/*
 * Serialized data for one buff condition. It extends the component asset with the condition type,
 * which BuffCondition.CreateInstance reads to choose the class to build.
 */
using System;
using UnityEngine;

namespace GameSystem.SkillSystem
{
    [Serializable]
    public class BuffConditionAsset : BuffComponentAsset
    {
        [SerializeField]
        BuffConditionType _type;
        
        public BuffConditionAsset(BuffAsset parent) : base(parent)
        {
           
        }

        public BuffConditionType Type 
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Copies the base fields first, then the condition type from the source asset.
        /// </summary>
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            BuffConditionAsset cond = (BuffConditionAsset)asset;
            if (cond != null)
            {
                Type = cond.Type;
            }
        }
    }
}
