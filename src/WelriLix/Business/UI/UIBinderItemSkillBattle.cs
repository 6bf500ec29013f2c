/*
 * Binds one skill entry in the battle skill list. OnStart takes the Skill passed as info, sets its
 * icon, and gives the holder's SkillButton the slot that the active equip bag reports for that
 * skill id. The first entry in the list starts the skill guide when opened. The two combo methods
 * show the next skill's icon and element 2 while a combo is active, and restore the base icon
 * otherwise. They differ only in matching the skill's own id or its NextSkill's id.
 */
using GameSystem;
using GameSystem.SkillSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Guide;
using GameUI;
namespace WelriLix.Business.UI
{
    public class UIBinderItemSkillBattle : UIBinder
    {
        #region value

        private Skill _skill;

        #endregion

        #region get,set

        private string icon { set { onUpdateImg(1, value); } }

        #endregion 

        #region life

        public UIBinderItemSkillBattle(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);
            
            // Any info that is not a Skill yields null, which is logged as an error and leaves the
            // entry empty.
            _skill = info as Skill;
            if (_skill != null)
            {
                icon = _skill.IconName;

                UIHolder holder = UIHub.instance.GetHolder(this.insID);
                if (holder != null)
                {
                    SkillButton skillButton = holder.GetComponent<SkillButton>();
                    // The slot comes from the currently active equip bag, so this entry must start
                    // while that bag holds the skill.
                    skillButton.slotId = PlayerManager.Instance.player.SkillMgr.activeEquipBag.GetSlotBySkill(_skill.Id);
                }
            }
            else
            {
                UnityEngine.Debug.LogError("skill info is null");
            }
            
        }
        public override void OnOpen()
        {
            base.OnOpen();

            // Only the entry at index 0 triggers the guide, so it fires once per list rather than
            // once per skill.
            if (curIdxInList == 0)
            {
                Module_Guide.instance.CheckEnterPanel(401);//新手引导
                Module_Guide.instance.TriggerEvt("Guide_BattleMain_SkillBattle");
            }
        }

        public void SetSkillComboState(int skillid, bool isActive)
        {
            if (_skill == null) return;
            if (_skill.Id != skillid) return;

            // Element 2 is cleared first; it shows again only for an active combo with a next
            // skill. An active combo with no next skill keeps the current icon.
            onUpdateState_ShowOrHide(2, false);
            if (isActive == false) { icon = _skill.IconName; }
            else
            {
                if (_skill.NextSkill != null)
                {
                    icon = _skill.NextSkill.IconName;
                    onUpdateState_ShowOrHide(2, true);
                }
            }
        }

        public void SetNextSkillComboState(int skillid, bool isActive)
        {
            if (_skill == null) return;
            // Entries without a follow-up skill ignore every id.
            if (_skill.NextSkill == null) return;
            if (_skill.NextSkill.Id != skillid) return;

            onUpdateState_ShowOrHide(2, false);
            if (isActive == false) { icon = _skill.IconName; }
            else
            {
                if (_skill.NextSkill != null)
                {
                    icon = _skill.NextSkill.IconName;
                    onUpdateState_ShowOrHide(2, true);
                }
            }
        }

        #endregion        
    }
}
