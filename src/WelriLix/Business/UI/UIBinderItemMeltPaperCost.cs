/*
 * Renders one cost row for a melting recipe from the id_and_num passed to OnStart. It looks up the
 * item config by id and shows the name, icon and optional overlay. The cost text comes from
 * UIFeatureCommon.GetCountColorInfo, given the value from DataGetHelper.GetConditionValue for that
 * id and the required num. Id 1 is handled apart, showing the raw number in slot 6 instead of slot
 * 4. UpdateCount rewrites both texts from the stored data, so it can refresh the row after the
 * held amount changes.
 */
using GameSystem;
using System.Linq;
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    public class UIBinderItemMeltPaperCost : UIBinder
    {
        /// <summary>
        /// Set by OnStart. UpdateCount does nothing until then.
        /// </summary>
        id_and_num data;
        public UIBinderItemMeltPaperCost(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        private string quality { set { this.onUpdateImg(1, value); } }
        private string icon { set { this.onUpdateImg(2, value); } }
        private string iconOverlay
        {
            set {
                // Null and empty both hide slot 5, so an item without an overlay shows no image
                // there.
                if (value != null && value != string.Empty)
                {
                    this.onUpdateImg(5, value);
                    this.onUpdateState_ShowOrHide(5, true);
                }
                else
                {
                    this.onUpdateState_ShowOrHide(5, false);                    
                }
            }
        }
        
        private string name { set { this.onUpdateTxt(3, value); } }
        private string cost { set { this.onUpdateTxt(4, value); } }

        public override void OnStart(object info)
        {
            base.OnStart(info);
            data = info as id_and_num;

            // Scans the config dictionary for the entry keyed by data.id. It is null when none
            // matches, and then slots 2–4 stay hidden and nothing else is written.
            item_config item = PrototypeStorage.Instance.dict_item_config.Where(i => i.Key == data.id).Select(i => i.Value).FirstOrDefault();
            onUpdateState_ShowOrHide.Invoke(2, item != null);
            onUpdateState_ShowOrHide.Invoke(3, item != null);
            onUpdateState_ShowOrHide.Invoke(4, item != null);

            if (item != null)
            {
                this.name = item.name;
                this.icon = item.icon;
                this.iconOverlay = item.icon_overlay;
                // This overrides the slot 4 state set just above. Id 1 hides slot 4 and shows slot
                // 6, and any other id shows slot 4 and hides slot 6.
                onUpdateState_ShowOrHide.Invoke(4, data.id != 1);
                onUpdateState_ShowOrHide.Invoke(6, data.id == 1);
                onUpdateTxt.Invoke(6, data.num.ToString());
                // The coloured cost text is written even for id 1, where slot 4 is hidden.
                this.cost = UIFeatureCommon.GetCountColorInfo(DataGetHelper.GetConditionValue(data.id), data.num);                
            }
        }

        public void UpdateCount()
        {
            if (data != null)
            {
                onUpdateTxt.Invoke(6, data.num.ToString());
                cost = UIFeatureCommon.GetCountColorInfo(DataGetHelper.GetConditionValue(data.id), data.num);
            }
        }
    }
}
