/*
 * Supplies binders for the owned and the selected melt suit panels, and forwards the recipe
 * selection notification, with its int item ID, to the selected panel.
 */
using System.Collections.Generic;
using System.Linq;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public sealed partial class UIHandler
	{

        [UIBinderAtt(UIPanelType.ItemMeltSuitOwn)]
        public UIBinder GetUIData4ItemOwnMeltSuit(int instanceID)
        {
            // Both factories pass a fixed number together with the instance ID into a new binder.
            return new UIBinderItemMeltSuitOwn(6002, instanceID);
        }
        [UIBinderAtt(UIPanelType.ItemMeltSuitSelected)]
        public UIBinder GetUIData4ItemMeltSuitSelected(int instanceID)
        {
            return new UIBinderItemMeltSuitSelected(6004, instanceID);
        }
		[Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemMeltSuitSelected()
        {
            UINotifyMgr.Register<int>(Set_ItemMeltSuitSelected, "MeltShow_SelectRecipe");
        }
        [Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemMeltSuitSelected()
        {
            UINotifyMgr.Remove<int>(Set_ItemMeltSuitSelected);
        }

		/// <summary>
		/// The item ID is handed unchanged to Select on every open selected-suit binder; with none
		/// open the call does nothing.
		/// </summary>
		private void Set_ItemMeltSuitSelected(int itemid)
        {
            UIHub.instance.GetBinders<UIBinderItemMeltSuitSelected>(UIPanelType.ItemMeltSuitSelected).ForEach(i =>
            {
                i.Select(itemid);
            });
        }
	}
}
