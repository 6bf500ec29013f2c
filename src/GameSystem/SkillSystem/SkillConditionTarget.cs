/*
 * SkillConditionTarget adds up the target counts of every behaviour result recorded on the parent
 * skill. It then compares that total with TargetCount using the configured CompareType. Both
 * settings are stored in int slots 0 and 1.
 */
using GameSystem;

namespace GameSystem.SkillSystem
{
	public class SkillConditionTarget : SkillCondition
    {
        private int _targetCount;

        private CompareType _compareType;

        public SkillConditionTarget()
            : base()
        {
           
        }

        /// <summary>
        /// Target count for comparison.
        /// </summary>
        /// <value>The target count.</value>
        [GameParameter("Skill")]
        public int TargetCount
        {
            get
            {
                return _targetCount;
            }
            set
            {
                _targetCount = value;
            }
        }

        public CompareType compareType
        {
            get { return _compareType; }
            set { _compareType = value; }
        }

        public override SkillConditionType ConditionType
        {
            get { return SkillConditionType.SkillConditionTarget; }
        }

        public override void InitWithAsset(SkillConditionAsset asset)
        {
            base.InitWithAsset(asset);

            TargetCount = asset.GetParamInt(0);
            this.compareType = (CompareType)asset.GetParamInt(1);

        }

        public override SkillConditionAsset MakeAsset(SkillConditionAsset asset)
        {
            // Fills its slots on the asset passed in before the base call, then returns whatever
            // the base call returns.
            asset.SetParamInt(0, TargetCount);
            asset.SetParamInt(1, (int)compareType);
            return base.MakeAsset(asset);
        }

        public override bool CheckCondition()
        {
            int targetCount = 0;
            // Counts are summed across results, so a target hit by two behaviours counts twice,
            // and no results gives 0. Example: results with 2 and 3 targets give a total of 5,
            // which is compared against TargetCount.
            foreach (SkillBehaviourResult result in ParentSkill.SkillResults)
            {
                targetCount += result.Targets.Count;
            }

            return SkillCalculator.CompareValue(compareType, targetCount, TargetCount);
        }
    }
}
