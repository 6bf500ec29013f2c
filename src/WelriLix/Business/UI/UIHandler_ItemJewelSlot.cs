using UnityEngine;
using UnityEngine.UI;
using GameSystem;
using WelriLix.Module.UI;
using WelriLix;
using WelriLix.Business.UI;


namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        /// <summary>
        /// ui数据获取
        /// </summary>
        /// <param name="instanceID">打开的instanceID</param>
        /// <returns>UI数据encode</returns>
        [UIBinderAtt(UIPanelType.ItemJewelSlot)]
        public UIBinder GetUIData4ItemJewelSlot(int instanceID)
        {
            // Binder for a single socket item, identified by its instance ID.
            return new UIBinderItemJewelSlot(568, instanceID);
        }

        /// <summary>
        /// 解锁宝石孔
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(2, UIPanelType.ItemJewelSlot)]
        public void OnUnlockJewelSlot(params object[] arr)
        {
            // Action 2 unlocks a socket. When that succeeds, "UI_EquipSlotAddJewelSlot" refreshes
            // the inlay and detail panels.
            UIHub.instance.GetBinder<UIBinderItemJewelSlot>((int)arr[0]).OnUnlockJewelSlot();
        }

        /// <summary>
        /// 查看宝石
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.ItemJewelSlot)]
        public void CheckItemJewelSlot(params object[] arr)
        {
            // Action 1 opens or inspects the gem in this socket.
            UIHub.instance.GetBinder<UIBinderItemJewelSlot>((int)arr[0]).OnItemJewelSlotButton();
        }
    }
}
