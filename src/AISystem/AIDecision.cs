/*
 * Base class for transition conditions: each decision carries its type and comparison mode, copies
 * them to and from an AIDecisionAsset, and exposes CheckCondition for AITransition to evaluate.
 * Concrete decisions come from per-type object pools through CreateDecisionInstance, which stamps
 * the name and type. Recycle clears the active flag before the base class takes the object back.
 */
using GameSystem;

namespace AISystem
{
    public abstract class AIDecision : GameComponent
    {
        /// <summary>
        /// Set by AITransition.AddDecision so the condition can query the owning character.
        /// </summary>
        private Character _parentChara;

        private bool _isActive;
        private AIDecisionType _decisionType;
        private CompareType _compareType;

        public Character ParentChara
        {
            get { return _parentChara; }
            set { _parentChara = value; }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        public AIDecisionType DecisionType
        {
            get { return _decisionType; }
            set { _decisionType = value; }
        }

        public CompareType compareType
        {
            get { return _compareType; }
            set { _compareType = value; }
        }

        public virtual void Active()
        {
            IsActive = true;
        }

        public virtual void Deactive()
        {
            IsActive = false;
        }

        /// <summary>
        /// The asset must be an AIDecisionAsset; any other type makes the cast give null, and
        /// reading DecisionType then throws.
        /// </summary>
        public override void InitWithAsset(GameComponentAsset asset)
        {
            // 继承GameComponent方法
            base.InitWithAsset(asset);

            AIDecisionAsset myAsset = asset as AIDecisionAsset;
            DecisionType = myAsset.DecisionType;
            compareType = myAsset.compareType;
        }

        /// <summary>
        /// Writes this decision's own fields into the asset before the base class adds its part;
        /// the asset must be an AIDecisionAsset.
        /// </summary>
        public override GameComponentAsset MakeAsset(GameComponentAsset asset)
        {
            AIDecisionAsset myAsset = asset as AIDecisionAsset;
            myAsset.DecisionType = DecisionType;
            myAsset.compareType = compareType;

            return base.MakeAsset(asset);
        }

        #region 抽象方法

        /// <summary>
        /// 条件是否符合
        /// </summary>
        /// <returns>符合返回True，不符合返回False</returns>
        public abstract bool CheckCondition();

        /// <summary>
        /// Only SeeEnemy and TargetInCastRange are mapped; every other type returns null, so
        /// callers must check the result.
        /// </summary>
        public static AIDecision CreateDecisionInstance(AIDecisionType type)
        {
            AIDecision inst = null;
            switch (type)
            {
                case AIDecisionType.SeeEnemy:
                    inst = ObjectPool<AIDecisionSeeEnemy>.Instance.GetObjectFromPool();
                    break;
                case AIDecisionType.TargetInCastRange:
                    inst = ObjectPool<AIDecisionTargetInCastRange>.Instance.GetObjectFromPool();
                    break;
                default:
                    break;
            }
            if (inst != null)
            {
                // The enum name becomes the display name; for example, SeeEnemy gives the Name
                // "SeeEnemy".
                inst.Name = type.ToString();
                inst.DecisionType = type;
            }
            return inst;
        }

        /// <summary>
        /// Only the asset's DecisionType is used here; compareType and the asset's parameters are
        /// not applied by this method.
        /// </summary>
        public static AIDecision CreateDecisionInstance(AIDecisionAsset asset)
        {
            AIDecision inst = null;
            inst = CreateDecisionInstance(asset.DecisionType);
            return inst;
        }

        #endregion

        /// <summary>
        /// Clears the active flag before the base recycle so the flag does not carry over if the
        /// object is handed out again.
        /// </summary>
        public override void Recycle()
        {
            IsActive = false;
            base.Recycle();
        }
    }
}
