/*
 * Supplies the binder for each equipment slot item and routes a click on the item, action 1, to
 * that item's Check method.
 */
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
        [UIBinderAtt(UIPanelType.ItemEquipSlot)]
        public UIBinder GetUIData4ItemEquipSlot(int instanceID)
        {
            // Each slot item gets its own binder, keyed by its instanceID.
            return new UIBinderItemEquipSlot(562, instanceID);
        }

        /// <summary>
        /// 单击装备选择框查看装备详情 (单击item是动态的)
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.ItemEquipSlot)]
        public void CheckItemEquipSlot(params object[] arr)
        {
            // arr[0] is the instanceID of the clicked item, so the binder of that specific item is
            // the one checked.
            UIHub.instance.GetBinder<UIBinderItemEquipSlot>((int)arr[0]).Check();
        }
    }
}
