/*
 * SkillConditionCost checks whether the caster can pay a cost from one of their vital stats. The
 * cost is either a flat amount or a percentage of the vital's maximum. CheckCondition only tests
 * whether the caster can afford it; DoCost performs the deduction and has to be called separately.
 * Settings are read from int parameter slots 0 to 2.
 */
using GameSystem;
using GameSystem.SkillSystem;

namespace GameSystem.SkillSystem
{
    public class SkillConditionCost : SkillCondition
    {

        private ActorStatType _costType;
        private bool _isPercent;
        private int _costValue;
        public SkillConditionCost()
            : base()
        {
        }

        public override SkillConditionType ConditionType
        {
            get { return SkillConditionType.SkillConditionCost; }
        }

        public ActorStatType CostType
        {
            get { return _costType; }
            set { _costType = value; }
        }
        public bool IsPercent
        {
            get { return _isPercent; }
            set { _isPercent = value; }
        }
        public int CostValue
        {
            get { return _costValue; }
            set { _costValue = value; }
        }

        /// <summary>
        /// Check whether the skill caster can pay the cost
        /// </summary>
        public override bool CheckCondition()
        {
            ActorVital vital = ParentSkill.Caster.Stats.GetStat<ActorVital>(CostType);
            // If CostType does not resolve to a vital, the cost is ignored and the check passes.
            if (vital != null)
            {
                if (IsPercent)
                {
                    // CostValue is a percentage of StatValue. For example, 20 against a maximum of
                    // 500 requires at least 100 current. The comparison uses floats, without
                    // truncation.
                    float percent = CostValue * 0.01f;
                    //use value as 100%
                    if (vital.CurrentValue < (vital.StatValue * percent))
                    {
                        return false;
                    }
                }
                else
                {
                    if (vital.CurrentValue < CostValue)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public void DoCost()
        {
            ActorVital vital = ParentSkill.Caster.Stats.GetStat<ActorVital>(CostType);
            if(vital == null)
            {
                return;
            }
            if (IsPercent)
            {
                float percent = CostValue * 0.01f;
                // The deducted amount is truncated to an int. For example, 15% of 333 is 49.95 and
                // deducts 49.
                vital.CurrentValue -= (int)(vital.StatValue * percent);
            }
            else
            {
                //cost flat value
                vital.CurrentValue -= CostValue;
            }
        }

        public override void InitWithAsset(SkillConditionAsset asset)
        {
            base.InitWithAsset(asset);

            CostType = (ActorStatType)asset.GetParamInt(0);
            // Any non-zero value in int slot 1 selects percentage mode.
            IsPercent = (asset.GetParamInt(1)) == 0 ? false : true;
            CostValue = asset.GetParamInt(2);

        }
    }
}
