/*
 * Displays one equipment part row for melting. The title is the slot name with a colon, and the
 * name is the suit currently on that part, or message 4579 when there is none. Select(itemid)
 * marks the row through slot 3 when the enchant config for that id targets this row's part.
 * OnStart must run first so that partID is set.
 */
using GameSystem;
using GameSystem.ItemSystem;
using System.Linq;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemMeltSuitSelected : UIBinder
    {
        int partID;

        public UIBinderItemMeltSuitSelected(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        private bool isSelect { set { onUpdateState_ShowOrHide(3, value); } }
        private string name { set { onUpdateTxt(2, value); } }
        private string title { set { onUpdateTxt(1, value + ":"); } }

        public void Select(int itemid)
        {
            // Cleared first, so an item id with no enchant config leaves the row unselected.
            isSelect = false;

            enchant_config e = PrototypeStorage.Instance.dict_enchant_config.Where(i => i.Key == itemid).Select(i => i.Value).FirstOrDefault();
            if (e != null)
            {
                // Selected only when the enchant's part equals this row's part.
                isSelect = e.part == partID;
            }
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);
            // info must be a boxed int holding the part id.
            partID = (int)info;
            title = UIFeatureChara_Equip.GetEquipSlotName((EquipmentSlotType)partID);
            equipslot_info s = DataStorage.Instance.my_equipslot_info_arr.Find(i => i.equip_type == partID);
            string t = DataParserHelper.getMessage(4579);
            if (s != null)
            {
                int suitid = s.suit;
                // Suit ids of 1 or below skip the lookup and keep the message 4579 text. The same
                // happens when the suit id has no config entry.
                if (suitid > 1)
                {
                    suit_config suit = PrototypeStorage.Instance.dict_suit_config.Where(i => i.Key == suitid).Select(i => i.Value).FirstOrDefault();
                    if (suit != null)
                    {
                        t = suit.name;
                    }
                }
            }
            name = t;
            // Every row starts unselected until Select is called.
            isSelect = false;
        }
    }
}
