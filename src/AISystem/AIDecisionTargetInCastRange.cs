/*
 * The decision behind AIDecisionType.TargetInCastRange; its CheckCondition returns true in every
 * case.
 */
using UnityEngine;

namespace AISystem
{
    public class AIDecisionTargetInCastRange : AIDecision
    {
        #region 抽象方法

        /// <summary>
        /// 条件是否符合
        /// </summary>
        /// <returns>符合返回True，不符合返回False</returns>
        public override bool CheckCondition()
        {
            return true;
        }

        #endregion
    }
}
