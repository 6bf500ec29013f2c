/*
 * When ApplyType is LimitToMaxHealthRate, caps the final damage of the parent buff's last skill
 * result at each target's maximum health times LinkValue. The cap is written into that one shared
 * result, so with several targets the smallest cap wins. Nothing happens when the buff has no last
 * skill result.
 */
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    public class ModifyApplyDamageBehaviour : BuffBehaviour
    {
        private ModifyApplyDamageType _applyType;

        private float _linkValue;

        /// <summary>
        /// The result from the latest perform; null when the buff had none.
        /// </summary>
        private SkillResult skillResult;

        public ModifyApplyDamageType ApplyType
        {
            get { return _applyType; }
            set { _applyType = value; }
        }

        public float LinkValue
        {
            get { return _linkValue; }
            set { _linkValue = value; }
        }

        public override BuffBehaviourType BehaviourType
        {
            get
            {
                return BuffBehaviourType.ModifyApplyDamageBehaviour;
            }
            set
            {
                base.BehaviourType = value;
            }
        }

        public override void InitWithAsset(BuffBehaviourAsset asset)
        {
            base.InitWithAsset(asset);

            this.ApplyType = (ModifyApplyDamageType)asset.GetParamInt(0);
            this.LinkValue = asset.GetParamFloat(0);
        }

        public override BuffBehaviourAsset MakeAsset(BuffBehaviourAsset asset)
        {
            // Params are written before base.MakeAsset runs, using int slot 0 and float slot 0 as
            // InitWithAsset reads them.
            asset.SetParamInt(0, (int)ApplyType);
            asset.SetParamFloat(0, LinkValue);

            return base.MakeAsset(asset);
        }

        public override void DoPerform()
        {
            base.DoPerform();

            this.skillResult = ParentBuff.lastSkillResult != null ? ParentBuff.lastSkillResult.Result : null;
            if (skillResult == null)
            {
                return;
            }

            List<Character> targets = GetTargets();
            float finalDamageLimit = 0f;
            foreach (Character target in targets)
            {
                if (this.ApplyType == ModifyApplyDamageType.LimitToMaxHealthRate)
                {
                    ActorVital vital = target.Stats.GetStat<ActorVital>(ActorStatType.Health);
                    if (vital != null)
                    {
                        // Example: max health 1000 and LinkValue 0.3 give a cap of 300, so 450
                        // damage becomes 300; the int cast drops any fraction.
                        finalDamageLimit = vital.StatValue * LinkValue;
                        if (skillResult.FinalDamage.DamageValue > finalDamageLimit)
                        {
                            skillResult.FinalDamage.DamageValue = (int)finalDamageLimit;
                        }
                    }
                }
            }
        }
    }
}
