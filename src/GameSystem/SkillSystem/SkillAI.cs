/*
 * Defines the base for skill AI checks that decide whether a skill is worth using, and the factory
 * that builds the concrete check from a saved asset. CreateInstance(asset) takes a pooled subclass
 * chosen by the asset's AI type, then InitWithAsset fills the shared component data and the type
 * before any subclass reads its own parameters. MakeAsset goes the other way, so the two methods
 * must write and read the same fields. Subclasses supply IsValid, and they can use the target and
 * range helpers defined here.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public abstract class SkillAI : SkillComponent,  ISkillAI ,IAssetConvertor<SkillAIAsset>
    {
        private SkillAIType _AIType;
        private Skill _parentSkill;

        public abstract bool IsValid();

        protected SkillAI()
        {
 
        }

        public SkillAIType AIType
        {
            get
            {
                return _AIType;
            }
            set
            {
                _AIType = value;
            }
        }

        /// <summary>
        /// Each known type is taken from its own object pool rather than constructed. A type with
        /// no case leaves the result null.
        /// </summary>
        public static SkillAI CreateInstance(SkillAIType AIType)
        {
            SkillAI AI = null; 
            switch (AIType)
            {
                case SkillAIType.Stat:
                    AI = ObjectPool<SkillAIStat>.GetInstance().GetObjectFromPool();
                    break;
                case SkillAIType.TargetCount:
                    AI = ObjectPool<SkillAITargetCount>.GetInstance().GetObjectFromPool();
                    break;
            }
            return AI;
        }

        /// <summary>
        /// The subclass is chosen from asset.AIType first, and only then is the asset applied, so a
        /// subclass override of InitWithAsset sees its own fields.
        /// </summary>
        public static SkillAI CreateInstance(SkillAIAsset asset)
        {
            SkillAI AI = CreateInstance(asset.AIType);
            AI.InitWithAsset(asset);
            return AI;
        }

        /// <summary>
        /// A target counts as valid only if it exists, its GameObject is active, and its character
        /// is not dead. The checks run in that order, so the later ones never touch a null target.
        /// </summary>
        public virtual bool IsTargetValid(Actor target)
        {
            if(target == null)
            {
                return false;
            }

            if (!target.gameObject.activeSelf)
            {
                return false;
            }

            if(target.Chara.IsDead())
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// The comparison is strict: with CastRange 5, a target exactly 5 units away is out of
        /// range and one 4.9 units away is in range.
        /// </summary>
        public virtual bool IsTargetInAttackRange(Actor actor, Actor target)
        {
            float range = ParentSkill.CastRange;
            if(Vector3.Distance(target.transform.position, actor.transform.position) < range)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the shared component data first and then the AI type, in the same order that
        /// InitWithAsset reads them back.
        /// </summary>
        public virtual SkillAIAsset MakeAsset(SkillAIAsset asset)
        {
            MakeComponentAsset(asset);
            asset.AIType = AIType;

            return asset;
        }

        public virtual void InitWithAsset(SkillAIAsset asset)
        {
            InitWithComponentAsset(asset);
            AIType = asset.AIType;
        }
    }
}
