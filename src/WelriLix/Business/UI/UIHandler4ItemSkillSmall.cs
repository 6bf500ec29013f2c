/*
 * Provides the small skill item's binder factory and action 1, which forwards a selection to the
 * binder for arr[0]. Its notify hooks register nothing.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.ItemSkillSmall)]
        public UIBinder GetUIData4ItemSkillSmall(int instanceID)
        {
            return new UIBinderItemSkillSmall(575, instanceID);
        }

        /// <summary>
        /// 选择技能
        /// </summary>
        [UIActionAtt(1, UIPanelType.ItemSkillSmall)]
        public void SelectSkill_ItemSkillSmall(params object[] arr)
        {
            // No null test is made, so the binder must be present for arr[0].
            UIBinderItemSkillSmall binder = UIHub.instance.GetBinder<UIBinderItemSkillSmall>((int)arr[0]);
            binder.SelectSkill();
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemSkillSmall()
        {
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemSkillSmall()
        {
        }
        private void UpdateSlot_ItemSkillSmall(string newParam)
        {
        }
    }
}
