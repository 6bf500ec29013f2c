/*
 * Turns one skill in the caster's active equip bag on or off when performed, then finishes at
 * once. The target id, disable flag and time load from asset int slots 0 and 1 and float slot 0.
 * The flag is stored as 1 or 0, and on load only the exact value 1 reads as disabled. ActiveTime
 * is saved and loaded but not read by DoPerform.
 */
using UnityEngine;
using WelriLix.Util;

#pragma warning disable
namespace GameSystem.SkillSystem
{
    public class ActiveSkillBehaviour : SkillBehaviour
    {
        private int _skillId;
        private float _activeTime;
        private bool _disable;

        public ActiveSkillBehaviour()
        {
        }

        public int SkillId
        {
            set
            {
                _skillId = value;
            }
            get
            {
                return _skillId;
            }
        }

        public float ActiveTime
        {
            set
            {
                _activeTime = value;
            }
            get
            {
                return _activeTime;
            }
        }
        
        public bool IsDisable
        {
            set { _disable = value; }
            get { return _disable; }
        }
        public override void InitWithAsset(SkillBehaviourAsset asset)
        {
            base.InitWithAsset(asset);

            SkillId = asset.GetParamInt(0);
            IsDisable = (asset.GetParamInt(1) == 1);
            ActiveTime = asset.GetParamFloat(0);
        }

        public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamInt(0, SkillId);
            asset.SetParamInt(1, IsDisable ? 1 : 0);
            asset.SetParamFloat(0, ActiveTime);
            return asset;
        }

        public override void DoPerform()
        {
            base.DoPerform();

            // An id of 0 means the parent skill itself; the substitution is written back into
            // SkillId, so later performs and MakeAsset see the parent's id instead of 0.
            if (SkillId == 0)
                SkillId = ParentSkill.Id;

            var activeSkill = ParentSkill.Caster.SkillMgr.activeEquipBag.GetSkillById(SkillId);
            // If the bag holds no skill with that id nothing changes, but the finish event is
            // still raised.
            if (activeSkill != null)
            {
                activeSkill.IsActive = !IsDisable;
            }           

            TriggerBehaviourFinishEvent();
        }
    }
}
