/*
 * A celebration panel that closes itself after delayTime seconds through a named TimeWatcher
 * entry. Closing opens EquipLvSectionUp and tells every EquipLvSectionUp and EquipLvUp binder to
 * run RepEquipSlotUpgrade.
 */
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.Guide;
using WelriLix.Module.UI;
using WelriLix.Util;
using WelriLix.Util.Log;
using WelriLix.Util.Timers;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderCelebrateUpgrade : UIBinder
    {
        float delayTime = 4.5f;
        public UIBinderCelebrateUpgrade(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        public override void OnStart()
        {
            base.OnStart();
            // 4.5 s becomes 4500 ms. The timer callback goes through the same OnBtnClose as a
            // manual close.
            TimeWatcher.instance.AddWatcher("UIBinder_CelebrateUpgrade", (uint)(delayTime * 1000), false, () =>
            {
                OnBtnClose();
            }, true);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);

            // A manual close removes the watcher, which stops the timer from running OnBtnClose a
            // second time. The ContainKey guard skips removal when no entry with this name exists.
            if (TimeWatcher.instance.ContainKey("UIBinder_CelebrateUpgrade"))
                TimeWatcher.instance.RemoveWatcher("UIBinder_CelebrateUpgrade");

            UIHub.instance.ShowPanel(UIPanelType.EquipLvSectionUp);
            UIHub.instance.GetBinders<UIBinderEquipLvSectionUp>(UIPanelType.EquipLvSectionUp).ForEach((i) =>
            {
                i.RepEquipSlotUpgrade();
            });

            UIHub.instance.GetBinders<UIBinderEquipLvUp>(UIPanelType.EquipLvUp).ForEach((i) =>
            {
                i.RepEquipSlotUpgrade();
            });
        }
    }
}
