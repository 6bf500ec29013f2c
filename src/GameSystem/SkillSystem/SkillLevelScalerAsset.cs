/*
 * Serializable settings for one level scaler: which component it belongs to, which skill property
 * it scales, and whether it is a Data or a Ratio scaler. CopyFrom extends the base copy with these
 * three fields.
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    [Serializable]
    public class SkillLevelScalerAsset : SkillComponentAsset
    {
        // 比例标识
        [SerializeField]
        private int _componentId;

        [SerializeField]
        private SkillPropertyType _propertyType;

        [SerializeField]
        private SkillLevelScalerType _type;

        /// <summary>
        /// Builds an asset with no parent SkillAsset.
        /// </summary>
        public SkillLevelScalerAsset()
            : base(null)
        {
        }

        public SkillLevelScalerAsset(SkillAsset parent)
            : base(parent)
        {
        }

        public int ComponentId
        {
            get
            {
                return _componentId;
            }

            set
            {
                _componentId = value;
            }
        }

        public SkillPropertyType PropType
        {
            get
            {
                return _propertyType;
            }

            set
            {
                _propertyType = value;
            }
        }

        public SkillLevelScalerType Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);

            // The cast throws InvalidCastException when asset is another BaseDatabaseAsset type,
            // and by then the base fields have already been copied.
            var sAsset = (SkillLevelScalerAsset)asset;
            ComponentId = sAsset.ComponentId;
            PropType = sAsset.PropType;
            Type = sAsset.Type;
        }
    }
}
