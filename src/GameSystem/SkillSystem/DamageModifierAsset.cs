/*
 * Serializable record of one damage modifier's settings: its kind, how its value is read, a sub
 * type, a ratio, which stat value applies and how that value is modified. Each setting is a
 * serialized private field behind a plain get/set property, so code and Unity serialization write
 * to the same storage. CopyFrom moves the settings from another asset into this one.
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    [Serializable]
    public class DamageModifierAsset : BaseDatabaseAsset
    {
        [SerializeField]
        private DamageModifierType _modType;

        [SerializeField]
        private SkillDamageModValueType _modValueType;

        [SerializeField]
        private int _subType;

        [SerializeField]
        private float _ratio;

        /// <summary>
        /// Ratio is stored as given; nothing here clamps or checks it.
        /// </summary>
        [SerializeField]
        private ActorStatValueType _valueType;

        [SerializeField]
        private ValueModifyType _valueExtend;

        public DamageModifierType ModType
        {
            get
            {
                return _modType;
            }
            set
            {
                _modType = value;
            }
        }

        public SkillDamageModValueType ModValueType
        {
            get
            {
                return _modValueType;
            }
            set
            {
                _modValueType = value;
            }
        }

        public int SubType
        {
            get
            {
                return _subType;
            }
            set
            {
                _subType = value;
            }
        }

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

        public ActorStatValueType ValueType
        {
            get
            {
                return _valueType;
            }
            set
            {
                _valueType = value;
            }
        }

        public ValueModifyType ValueExtend
        {
            get
            {
                return _valueExtend;
            }
            set
            {
                _valueExtend = value;
            }
        }

        /// <summary>
        /// Copies only the six modifier settings declared in this class, one by one. A null asset
        /// throws NullReferenceException on the first read.
        /// </summary>
        public void CopyFrom(DamageModifierAsset asset)
        {
            ModType = asset.ModType;
            ModValueType = asset.ModValueType;
            SubType = asset.SubType;
            Ratio = asset.Ratio;
            ValueType = asset.ValueType;
            ValueExtend = asset.ValueExtend;
        }
    }
}
