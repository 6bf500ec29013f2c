/*
 * A decision that keeps an enemy count in integer parameter 0 of its asset, reading it in
 * InitWithAsset and writing it in MakeAsset, and that looks up the character's enemy memory when
 * checked.
 */
using GameSystem;
using UnityEngine;

namespace AISystem
{
    /// <summary>
    /// AI决策发现敌人
    /// </summary>
    public class AIDecisionSeeEnemy : AIDecision
    {
        private int _seeEnemyCount;

        public int SeeEnemyCount
        {
            get { return _seeEnemyCount; }
            set { _seeEnemyCount = value; }
        }

        public override void InitWithAsset(GameComponentAsset asset)
        {
            base.InitWithAsset(asset);
            // Parameter slot 0 holds the count; MakeAsset writes to the same slot, so the two must
            // stay in step.
            SeeEnemyCount = asset.GetParamInt(0);
        }

        public override GameComponentAsset MakeAsset(GameComponentAsset asset)
        {
            asset.SetParamInt(0, SeeEnemyCount);
            return base.MakeAsset(asset);
        }

        /// <summary>
        /// 看到敌人？
        /// </summary>
        /// <returns>看到敌人返回True</returns>
        public override bool CheckCondition()
        {
            AIMemoryEnemies enemies = ParentChara.AIMgr.GetMemory<AIMemoryEnemies>(AIMemoryType.Enemies);

            return true;
        }
    }
}
