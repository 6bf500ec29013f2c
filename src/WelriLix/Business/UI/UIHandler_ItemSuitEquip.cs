/*
 * Supplies the binder for the ItemSuitEquip item; no actions or notifications are handled here.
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
        [UIBinderAtt(UIPanelType.ItemSuitEquip)]
        public UIBinder GetUIData4ItemSuitEquip(int instanceID)
        {
            // Returns a new binder with a fixed number and the opening instanceID.
            return new UIBinderItemSuitEquip(566, instanceID);
        }
    }
}
