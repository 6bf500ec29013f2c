/*
 * A buff condition that filters on the parent buff's last skill result. It checks only hit
 * results, where the damage type and the damage source must match the configured values unless
 * those are None. Both values are stored in the condition asset's integer slots 0 and 1.
 */
using UnityEngine;
using WelriLix.Util.Notify;

namespace GameSystem.SkillSystem
{
    public class DamageTypeCondition:BuffCondition
    {
        private SkillType _skillType = SkillType.None;
        private SkillDamageType _damageType = SkillDamageType.None;
        public DamageTypeCondition():base()
        {
        }

        public override BuffConditionType Type
        {
            get
            {
                return BuffConditionType.DamageTypeCondition;
            }
        }

        public override bool CheckCondition()
        {
            // Any result that is not a hit passes without further checks.
            if (this.ParentBuff.lastSkillResult.Result.ResultType == SkillResultType.Hit)
            {
                if (DamageType != SkillDamageType.None)
                {
                    if (ParentBuff.lastSkillResult.Result.FinalDamage.DamageType != DamageType)
                    {
                        return false;
                    }
                }

                if (DamageSourceType != SkillType.None)
                {
                    switch (DamageSourceType)
                    {
                        // For cast skills and normal attacks, only a present skill with a
                        // different SkillType fails; a result with no skill passes.
                        case SkillType.CastSkill:
                            if (this.ParentBuff.lastSkillResult.Result.skill != null)
                            {
                                if (this.ParentBuff.lastSkillResult.Result.skill.SkillType != DamageSourceType)
                                {
                                    return false;
                                }
                            }
                            break;

                        // For buff sources, the result must carry a buff; for example, a hit from
                        // a skill with no buff attached fails here.
                        case SkillType.Buff:
                            if (this.ParentBuff.lastSkillResult.Result.buff == null)
                            {
                                return false;
                            }
                            break;

                        case SkillType.NormalAttck:
                            if (this.ParentBuff.lastSkillResult.Result.skill != null)
                            {
                                if (this.ParentBuff.lastSkillResult.Result.skill.SkillType != DamageSourceType)
                                {
                                    return false;
                                }
                            }
                            break;

                        // Other source types add no check, so they pass.
                        default:
                            break;
                    }
                    
                }
            }
            return true;
        }

        public override void InitWithAsset(BuffConditionAsset asset)
        {
            base.InitWithAsset(asset);
            // Slot 0 holds the damage type and slot 1 the source type. MakeAsset writes the same
            // slots, so the two methods must keep the same order.
            this.DamageType = (SkillDamageType)asset.GetParamInt(0);
            this.DamageSourceType = (SkillType)asset.GetParamInt(1);
        }

        public override BuffConditionAsset MakeAsset(BuffConditionAsset asset)
        {
            // The slots are written before the base class finishes the asset, and the asset
            // returned by the base call is the one handed back.
            asset.SetParamInt(0, (int)DamageType);
            asset.SetParamInt(1, (int)DamageSourceType);
            return base.MakeAsset(asset);
        }

        public SkillDamageType DamageType
        {
            get
            {
                return _damageType;
            }
            set
            {
                _damageType = value;
            }
        }

        public SkillType DamageSourceType
        {
            get
            {
                return _skillType;
            }
            set
            {
                _skillType = value;
            }
        }
    }
}
