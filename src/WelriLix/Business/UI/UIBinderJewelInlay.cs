/*
 * Drives the jewel removal panel for one equipment slot. The slot type comes from
 * TD.val["EquipmentDetail_slotType"], written by UIBinderItemEquipSlot.Check, and is used to look
 * up the player's equipment slot and show its item. OnUpdateJewelSlots fills list 4 from
 * GetSlotsForInlay and enables the remove-all button only when some socket holds a jewel. The
 * remove-all confirm sends one removal request per filled socket. The Rep handlers refresh the
 * list after the removal or slot-change responses arrive.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem.ItemSystem;


namespace WelriLix.Business.UI
{
    public class UIBinderJewelInlay : UIBinder
    {
        /// <summary>
        /// Backing field for _slotList, which the remove-all callback reads when it runs.
        /// </summary>
        List<JewelSlot> jewelSlotList;
        EquipmentSlot equipSlot;

        ////////////////////////////////////////////////////////////////////
        public UIBinderJewelInlay(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID) { }
        ////////////////////////////////////////////////////////////////////

        List<JewelSlot> _slotList
        {
            get
            {
                return jewelSlotList;
            }
            set
            {
                jewelSlotList = value;
                onUpdateLst(4, value);
            }
        }

        bool canInlayJewel
        {
            set
            {
                if (value)
                {
                    onUpdateState(4, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(4, UIStateType.Show);
                }
            }
        }
        ////////////////////////////////////////////////////////////////////

        public override void OnStart()
        {
            base.OnStart();
            //卸下宝石
            onUpdateName(6, DataParserHelper.getMessage(4847));
            //请选择您要卸下的宝石，被卸下的宝石将直接从您的背包中移除。
            onUpdateTxt(10, DataParserHelper.getMessage(4846));
            EquipmentSlotType slotType = (EquipmentSlotType)TD.val["EquipmentDetail_slotType"];
            // Takes the player's live equipment slot for the stored type. Only its equipment is
            // shown here.
            equipSlot = GameSystem.PlayerManager.Instance.player.equipmentSlots.Slots[slotType];
            onUpdateSonItem(9, equipSlot.equipment);
            OnUpdateJewelSlots();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            // Closes this panel by its own instance id after the base close handling.
            UIHub.instance.CloseUI(insID);
        }
        /// <summary>
        /// 更新宝石槽
        /// </summary>
        public void OnUpdateJewelSlots()
        {
            // The slot type is read from TD.val again on each refresh, so it must still hold this
            // panel's slot.
            _slotList = UIFeatureChara_Equip.GetSlotsForInlay((EquipmentSlotType)TD.val["EquipmentDetail_slotType"]);
            // With jewels present, hint 7 is hidden and button 6 enabled. Otherwise the hint shows
            // and the button is disabled.
            if (UIFeatureChara_Equip.HasJewels(_slotList))
            {
                onUpdateState(7, UIStateType.Hide);
                onUpdateState(6, UIStateType.Enable);
            }
            else
            {
                onUpdateState(7, UIStateType.Show);
                onUpdateState(6, UIStateType.Disable);
            }
        }

        /// <summary>
        /// 一键卸下按钮
        /// </summary>
        public void RemoveAllJewelFromSlot()
        {
            UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4757), new Dictionary<UIEnum_CheckDlgBtnType, string>()
            {
                {UIEnum_CheckDlgBtnType.Confirm,DataParserHelper.getMessage(4015)},
                {UIEnum_CheckDlgBtnType.Cancel,DataParserHelper.getMessage(4016)}
            }, btn =>
            {
                if (btn == UIEnum_CheckDlgBtnType.Confirm)
                {
                    // Positions are 1-based. For example, jewels in sockets 0 and 2 send positions
                    // 1 and 3, with the attributes saved before each request.
                    for (int i = 0; i < _slotList.Count; i++)
                    {
                        if (_slotList[i].jewel != null)
                        {
                            UIFeatureCommon.SaveCharacterAttribute();
                            Protocol_character.EquipSlotRemoveJewel((int)TD.val["EquipmentDetail_slotType"],
                            i + 1);
                        }
                    }
                }
            });
        }

        public void RepOpenJewelSlot()
        {
            OnUpdateJewelSlots();
        }

        public void RepJewelSlotChanged()
        {
            // Other rows are notified and the attribute changes are shown before this panel's list
            // is rebuilt.
            UINotifyMgr.Broadcast("UpdateUI_JewelSlot");
            UIFeatureCommon.ShowModifiedAttributePairStrings();
            OnUpdateJewelSlots();
        }
    }
}
