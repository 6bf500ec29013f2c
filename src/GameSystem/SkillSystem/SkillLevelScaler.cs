/*
 * Abstract base for a skill value that depends on level, with two concrete kinds, Data and Ratio,
 * taken from per-type object pools. A scaler is built from a SkillLevelScalerAsset, copying its
 * type, component id and property type. ScaleStat then points it at a level, and the subclass
 * derives Value from that level. MakeAsset writes the same three settings back, and
 * UpdateByPrototype lets subclasses take per-level overrides from config rows.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public abstract class SkillLevelScaler : SkillComponent
    {
        protected int _levelMax;

        public virtual int LevelMax
        {
            get
            {
                return _levelMax;
            }

            set
            {
                _levelMax = value;
            }
        }

        protected int _componentId;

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

        protected SkillLevelScalerType _type;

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

        protected SkillPropertyType _propertyType;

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

        private float _value;

        /// <summary>
        /// Subclasses replace this getter with a level-based value, so the stored _value is
        /// returned only where Value is not overridden.
        /// </summary>
        public virtual float Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        private int _level;

        public int Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }

        /// <summary>
        /// Copies Type, the stored value and the level. LevelMax, ComponentId and PropType keep
        /// their current values.
        /// </summary>
        public virtual void CopyFrom(SkillLevelScaler scaler)
        {
            this.Type = scaler.Type;
            this._value = scaler._value;
            this._level = scaler._level;
        }

        public abstract void ScaleStat(int level);

        /// <summary>
        /// Only Data and Ratio are built; any other type yields null.
        /// </summary>
        public static SkillLevelScaler CreateInstance(SkillLevelScalerType type)
        {
            switch (type)
            {
                case SkillLevelScalerType.Data:
                    return ObjectPool<SkillLevelScalerData>.Instance.GetObjectFromPool();
                case SkillLevelScalerType.Ratio:
                    return ObjectPool<SkillLevelScalerRatio>.Instance.GetObjectFromPool();
            }
            return null;
        }

        public static SkillLevelScaler CreateInstance(SkillLevelScalerAsset asset)
        {
            // asset.Type must be Data or Ratio. For any other type, target is null and
            // InitWithAsset throws NullReferenceException.
            var target = CreateInstance(asset.Type);
            target.InitWithAsset(asset);

            return target;
        }

        public virtual void InitWithAsset(SkillLevelScalerAsset asset)
        {
            Type = asset.Type;
            ComponentId = asset.ComponentId;
            PropType = asset.PropType;
        }

        /// <summary>
        /// Fills and returns the same asset it was given, touching only Type, PropType and
        /// ComponentId.
        /// </summary>
        public virtual SkillLevelScalerAsset MakeAsset(SkillLevelScalerAsset asset)
        {
            asset.Type = Type;
            asset.PropType = PropType;
            asset.ComponentId = ComponentId;
            return asset;
        }

        public virtual void UpdateByPrototype(skill_parameter_config config)
        {
        }

        public virtual void UpdateByPrototype(buff_parameter_config config)
        {
        }
    }
}
