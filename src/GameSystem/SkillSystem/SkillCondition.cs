/*
 * Defines the base class for skill conditions and how they are created. CreateInstance takes a
 * pooled subclass matching the type and names it after that type; InitWithAsset then copies in the
 * saved asset data. When an asset has no type set, it recovers the type by parsing its Name, so a
 * name set from the type enum maps back to that type.
 */
using System;

namespace GameSystem.SkillSystem
{
    public abstract class SkillCondition : SkillComponent, ISkillCondition, IAssetConvertor<SkillConditionAsset>
    {
        /// <summary>
        /// Cleared in ClearEvents together with the base events.
        /// </summary>
        public event EventHandler<SkillCheckConditionArgs> OnCheckConditionFail;
        public abstract SkillConditionType ConditionType { get; }

        public abstract bool CheckCondition();

        string _name;
        string _description;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        protected SkillCondition()
        {
        }

        /// <summary>
        /// Applies the shared component fields first, then the name.
        /// </summary>
        public virtual void InitWithAsset(SkillConditionAsset asset)
        {
            this.InitWithComponentAsset(asset);
            this.Name = asset.Name;
        }

        public virtual SkillConditionAsset MakeAsset(SkillConditionAsset asset)
        {
            this.MakeComponentAsset(asset);
            asset.Name = this.Name;
            return asset;
        }

        /// <summary>
        /// Takes an instance of the matching condition class from its object pool. Its name is then
        /// set from the enum, replacing any name left on a reused instance.
        /// </summary>
        public static SkillCondition CreateInstanceFromPool(SkillConditionType type)
        {
            SkillCondition condition = null;
            switch (type)
            {
                case SkillConditionType.SkillConditionStats:
                    condition = ObjectPool<SkillConditionStats>.GetInstance().GetObjectFromPool();
                    break;
                case SkillConditionType.SkillConditionCooldown:
                    condition = ObjectPool<SkillConditionCooldown>.GetInstance().GetObjectFromPool();
                    break;
                case SkillConditionType.SkillConditionCost:
                    condition = ObjectPool<SkillConditionCost>.GetInstance().GetObjectFromPool();
                    break;
                case SkillConditionType.SkillConditionRange:
                    condition = ObjectPool<SkillConditionRange>.GetInstance().GetObjectFromPool();
                    break;
                case SkillConditionType.SkillConditionTarget:
                    condition = ObjectPool<SkillConditionTarget>.GetInstance().GetObjectFromPool();
                    break;
                case SkillConditionType.SkillConditionCalculation:
                    condition = ObjectPool<SkillConditionCalculation>.GetInstance().GetObjectFromPool();
                    break;
            }

            condition.Name = type.ToString();
            return condition;
        }

        /// <summary>
        /// Same as CreateInstanceFromPool, so this path always takes conditions from a pool.
        /// </summary>
        public static SkillCondition CreateInstance(SkillConditionType type)
        {
            return CreateInstanceFromPool(type);
        }

        public override void ClearEvents()
        {
            base.ClearEvents();
            OnCheckConditionFail = null;
        }

        /// <summary>
        /// Creates the condition by type and then copies the asset, so the asset's name replaces
        /// the name set from the type.
        /// </summary>
        public static SkillCondition CreateInstance(SkillConditionAsset asset)
        {
            var condition = CreateInstance(asset.Type);
            condition.InitWithAsset(asset);
            return condition;
        }

        public virtual void InitCondition()
        {
        }

        public virtual void ShutDown()
        {
        }
    }

    [Serializable]
    public class SkillConditionAsset : SkillComponentAsset
    {
        SkillConditionType _type;

        public SkillConditionAsset(SkillAsset parent) : base(parent)
        {

        }

        public SkillConditionType Type
        {
            get
            {
                // When no type is set, parses Name as an enum member name and caches the result.
                // Enum.Parse throws if Name matches no member. Example: the Name
                // "SkillConditionCost" gives SkillConditionType.SkillConditionCost.
                if (this._type == SkillConditionType.None)
                {
                    this._type = (SkillConditionType)Enum.Parse(typeof(SkillConditionType), Name);
                }
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
    }
}
