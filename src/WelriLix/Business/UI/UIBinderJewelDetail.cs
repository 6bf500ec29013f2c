/*
 * Shows a jewel from TD.obj under "InventorySelectedJewel" through a child item view, along with
 * its stack count. Slots 7 and 8 swap based on the "InventoryJewelEquiped" flag in TD.val. The
 * flag is removed when read, so the next opening shows the default state unless it is set again.
 * UpdateJewelDetail and UpdateCount are public, so the view can be refreshed from the stored jewel
 * after changes.
 */
using WelriLix.Module.UI;
using GameSystem.ItemSystem;
using GameSystem;
using UnityEngine;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    public class UIBinderJewelDetail : UIBinder
    {
        private Jewel jewel;

        public UIBinderJewelDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        private string _count { set { onUpdateTxt(6, value); } }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateName(10, DataParserHelper.getMessage(4542));
            onUpdateName(11, DataParserHelper.getMessage(4543));
            onUpdateTxt(12, DataParserHelper.getMessage(4544));
            jewel = (Jewel)TD.obj["InventorySelectedJewel"];
            UpdateJewelDetail();
            UpdateCount();
            // Only whether the key exists is checked. It is removed at once so it applies to this
            // opening only.
            if (TD.val.ContainsKey("InventoryJewelEquiped"))
            {
                TD.val.Remove("InventoryJewelEquiped");
                this.onUpdateState(7, UIStateType.Hide);
                this.onUpdateState(8, UIStateType.Show);
            }
            else
            {
                this.onUpdateState(7, UIStateType.Show);
                this.onUpdateState(8, UIStateType.Hide);
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        public void onCompositeJewel()
        {
            // This panel is closed before the combine selection panel is loaded.
            UIHub.instance.CloseUI(insID);
            UIHub.instance.LoadUI(UIPanelType.JewelSelect_Combine);
        }

        public void RemoveJewel()
        {
            // Passes the shown jewel to UIFeatureChara_Equip.RemoveEquipedSameJewels.
            UIFeatureChara_Equip.RemoveEquipedSameJewels(jewel);
        }

        public void UpdateJewelDetail()
        {
            this.onUpdateSonItem(9, jewel);
        }

        public void UpdateCount()
        {
            _count = jewel.Stack.ToString();
        }
    }
}
