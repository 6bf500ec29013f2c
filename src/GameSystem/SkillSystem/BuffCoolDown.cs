/*
 * Condition that passes only while the buff owner has no Buff cooldown under CoolDownId. The id is
 * read from integer parameter 0 of the asset and written back there.
 */
using UnityEngine;
using System;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// buff使用cd
    /// </summary>
    public class BuffCoolDown : BuffCondition
    {
        int _coolDownId;
        public int CoolDownId
        {
            get { return _coolDownId; }
            set { _coolDownId = value; }
        }
        
        public override BuffConditionType Type
        {
            get { return BuffConditionType.BuffCoolDown; }
        }

        public override bool CheckCondition()
        {
            // A zero id stands for the buff's own id. It is filled in on the first check and kept,
            // so later checks and MakeAsset see the resolved id.
            if(CoolDownId == 0)
            {
                CoolDownId = ParentBuff.Id;
            }
            if(ParentBuff.Owner.CoolDowns.GetCoolDown(CoolDownType.Buff, CoolDownId) != null)
            {
                return false;
            }
            return true;
        }

        public override void InitWithAsset(BuffConditionAsset asset)
        {
            base.InitWithAsset(asset);
            CoolDownId = asset.GetParamInt(0);
        }

        public override BuffConditionAsset MakeAsset(BuffConditionAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamInt(0, CoolDownId);
            return asset;
        }
    }
}
