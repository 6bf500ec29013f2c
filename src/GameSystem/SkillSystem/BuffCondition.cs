/*
 * Base for buff conditions. Each subclass reports its BuffConditionType and answers CheckCondition
 * against its parent buff. CreateInstance maps a type to a pooled subclass instance, and the asset
 * overload then loads settings through InitWithAsset. MakeAsset writes the shared Id, class name
 * and type back into an asset, and subclasses add their own parameter slots.
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    public abstract class BuffCondition : BuffComponent, IBuffCondition
    {
        public abstract BuffConditionType Type { get; }
        public abstract bool CheckCondition();

        public virtual void InitWithAsset(BuffConditionAsset asset)
        {
            this.Id = asset.Id;
        }

        /// <summary>
        /// Subclasses fill their parameter slots either before or after calling this, since it only
        /// touches Id, Name and Type.
        /// </summary>
        public virtual BuffConditionAsset MakeAsset(BuffConditionAsset asset)
        {
            asset.Id = Id;
            asset.Name = this.GetType().Name;
            asset.Type = Type;
            return asset; 
        }

        /// <summary>
        /// Returns null for any type without a case here, so callers must check the result; a new
        /// condition class needs a case added before it can be created.
        /// </summary>
        public static BuffCondition CreateInstance(BuffConditionType type)
        {
            BuffCondition cond = null;
            switch (type)
            {
                case BuffConditionType.BuffCoolDown://buff cd
                    cond = ObjectPool<BuffCoolDown>.Instance.GetObjectFromPool();
                    break;
                case BuffConditionType.BuffSaveValueCondition:
                    cond = ObjectPool<BuffSaveValueCondition>.Instance.GetObjectFromPool();
                    break;
                case BuffConditionType.DamageTypeCondition:
                    cond = ObjectPool<DamageTypeCondition>.Instance.GetObjectFromPool();
                    break;
                case BuffConditionType.BuffStatCondition:
                    cond = ObjectPool<BuffStatCondition>.Instance.GetObjectFromPool();
                    break;
            }
            return cond;
        }

        /// <summary>
        /// When the type lookup gives null, initialisation is skipped and the null is passed back
        /// to the caller.
        /// </summary>
        public static BuffCondition CreateInstance(BuffConditionAsset asset)
        {
            BuffCondition cond = CreateInstance(asset.Type);
            if (cond != null)
            {
                cond.InitWithAsset(asset);
            }
            return cond;
        }

        public override void Recycle()
        {
            ParentBuff = null;
            base.Recycle();
        }
    }
}
