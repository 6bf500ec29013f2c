/*
 * Wires the skill-rune panel with a binder factory, three actions and two notifications. The
 * actions close the panel or step left and right. Selecting a skill raises a parameterless event
 * that rebuilds the rune list. A rune unlock passes its result code to UpdateRune on every open
 * panel.
 */
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.SkillRune)]
        public UIBinder GetUIData4SkillRune(int instanceID)
        {
            return new UIBinderSkillRune(574, instanceID);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        [UIActionAtt(1, UIPanelType.SkillRune)]
        public void Close_SkillRune(params object[] arr)
        {
            UIBinderSkillRune binder = UIHub.instance.GetBinder<UIBinderSkillRune>((int)arr[0]);
            binder.OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.SkillRune)]
        public void ClickLeftBtn_SkillRune(params object[] arr)
        {
            UIBinderSkillRune binder = UIHub.instance.GetBinder<UIBinderSkillRune>((int)arr[0]);
            // Actions 2 and 3 forward left and right clicks to the binder for arr[0]. Neither
            // checks for null.
            binder.ClickLeftBtn();
        }

        [UIActionAtt(3, UIPanelType.SkillRune)]
        public void ClickRightBtn_SkillRune(params object[] arr)
        {
            UIBinderSkillRune binder = UIHub.instance.GetBinder<UIBinderSkillRune>((int)arr[0]);
            binder.ClickRightBtn();
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_SkillRune()
        {
            UINotifyMgr.Register(this.UpdateRunesLst_ItemSkillSmall_SkillRune, "UI_SelectSkill_SkillRune");
            UINotifyMgr.Register<int>(this.UpdateRunesByUnLock_SkillRune, "Server_UnlockRune");

        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_SkillRune()
        {
            UINotifyMgr.Remove(this.UpdateRunesLst_ItemSkillSmall_SkillRune);
            UINotifyMgr.Remove<int>(this.UpdateRunesByUnLock_SkillRune);
        }
        private void UpdateRunesLst_ItemSkillSmall_SkillRune()
        {
            // Runs for each open rune panel. With none open, nothing happens.
            UIHub.instance.GetBinders<UIBinderSkillRune>(UIPanelType.SkillRune).ForEach(a => a.UpdateRunesLst());
        }
        
        private void UpdateRunesByUnLock_SkillRune(int errorcode)
        {
            // Unlike the rune item handler, this one passes the code through, nonzero values
            // included, and leaves the decision to UpdateRune.
            UIHub.instance.GetBinders<UIBinderSkillRune>(UIPanelType.SkillRune).ForEach(a => a.UpdateRune(errorcode));
        }
    }

}
