/*
 * Displays one row pairing a suit with an equipment part, given as a Pair of suit id and part id.
 * It shows the suit name with a trailing colon and the slot name. It marks slot 3 when the
 * player's equipslot_info for that part has the same suit id.
 */
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
    public class UIBinderItemMeltSuitOwn : UIBinder
    {
        int partID;
        int suitID;

        public UIBinderItemMeltSuitOwn(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        private bool isOwn { set { onUpdateState_ShowOrHide(3, value); } }
        private string slotName { set { onUpdateTxt(2, value); } }
        private string suitName { set { onUpdateTxt(1, value + ":"); } }

        public override void OnStart(object info)
        {
            base.OnStart(info);
            // first holds the suit id and second holds the part id.
            Pair<int, int> piece = info as Pair<int, int>;
            partID = piece.second;
            suitID = piece.first;

            bool b = false;

            suitName = PrototypeStorage.Instance.dict_suit_config.Val(suitID).name;
            slotName = UIFeatureChara_Equip.GetEquipSlotName((EquipmentSlotType)partID);

            // Takes the first equipslot_info whose equip_type equals the part. If none exists, b
            // stays false and the row is not marked.
            equipslot_info s = DataStorage.Instance.my_equipslot_info_arr.Find(i => i.equip_type == partID);
            if (s != null)
            {
                int id = s.suit;
                b = id == suitID;
            }

            isOwn = b;
        }
    }
}
