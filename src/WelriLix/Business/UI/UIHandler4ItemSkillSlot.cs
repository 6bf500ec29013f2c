/*
 * Provides the skill-slot item's binder factory and action 1. That action calls SelectSkill on the
 * binder for the instance ID in arr[0], without a null test.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.ItemSkillSlot)]
        public UIBinder GetUIData4ItemSkillSlot(int instanceID)
        {
            return new UIBinderItemSkillSlot(571, instanceID);
        }

        /// <summary>
        /// 选择技能
        /// </summary>
        [UIActionAtt(1, UIPanelType.ItemSkillSlot)]
        public void SelectSkill_ItemSkillSlot(params object[] arr)
        {
            UIBinderItemSkillSlot binder = UIHub.instance.GetBinder<UIBinderItemSkillSlot>((int)arr[0]);
            binder.SelectSkill();
        }
    }
}
