/*
 * Shows one equipment item taken as a Pair from TD.obj under "EquipmentItemDetail", passing its
 * Equipment to a child item view in slot 1. Slot 2, labelled with message 4579, and slot 3 are
 * toggled opposite each other based on whether the item has extra attribute strings.
 */
using WelriLix.Module.UI;
using GameSystem.ItemSystem;
using WelriLix.Util;
using WelriLix.Module.Data;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderInventoryEquipDetail : UIBinder
    {
        private Equipment _equipmentItem { set { onUpdateSonItem(1, value); } }

        public UIBinderInventoryEquipDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateTxt(2, DataParserHelper.getMessage(4579));
            Pair<bool, Equipment> piece = (Pair<bool, Equipment>)TD.obj["EquipmentItemDetail"];
            _equipmentItem = piece.second;
            // A count of 0 hides slot 3 and shows the slot 2 text. Any other count does the
            // reverse.
            onUpdateState_ShowOrHide.Invoke(3, (piece.second.ExtraAttributeString.Count == 0)? false : true);
            onUpdateState_ShowOrHide.Invoke(2, (piece.second.ExtraAttributeString.Count == 0)? true : false);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
    }
}
