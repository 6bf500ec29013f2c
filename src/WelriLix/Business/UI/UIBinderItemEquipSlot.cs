/*
 * Binds one EquipmentSlot to a character equipment cell. It shows the slot name while the slot is
 * empty, a lock overlay while the slot is disabled, and the equipped item with its enhancement
 * level and jewel sockets. OnStart registers two new-item markers keyed by slot type, and OnEnd
 * removes them. Check writes the slot type into TD.val["EquipmentDetail_slotType"], which the
 * jewel binders in this document read later, and then opens a detail panel or the equipment
 * selection panel depending on what the slot holds.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderItemEquipSlot : UIBinder
    {
        ///////////////////////////////// 自身属性 /////////////////////////////////
        EquipmentSlot equipSlot;
        /// <summary>
        /// Backing field for isEnable. It is set only from UIFeatureChara.CheckEquipSlotIsEnable in
        /// OnStart.
        /// </summary>
        bool _isEnable;
        string _NewKey = string.Empty;
        /// <summary>
        /// Both keys are built in OnStart and removed in OnEnd against widgets 10 and 6.
        /// </summary>
        string _ChangeNewKey = string.Empty;
        ////////////////////////////////////////////////////////////////////

        public UIBinderItemEquipSlot(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID) { }

        ////////////////////////////////////////////////////////////////////

        string _name
        {
            set
            {
                onUpdateTxt(1, value);
            }
        }

        bool isEnable
        {
            get
            {
                return _isEnable;
            }

            set
            {
                _isEnable = value;
                // The overlay on state 3 is the inverse of the flag, so it is visible only for a
                // disabled slot.
                onUpdateState_ShowOrHide(3, !_isEnable);

            }
        }

        Equipment equip
        {
            set
            {
                // A null item hides widget 2. Either way, the level and socket display is
                // refreshed, so in OnStart that refresh happens only for enabled slots.
                if (value != null)
                {
                    onUpdateState_ShowOrHide(2, true);
                    onUpdateSonItem(2, value);
                }
                else
                {
                    onUpdateState_ShowOrHide(2, false);
                }
                UpdateLvAndJewelSlots();
            }
        }

        int lv
        {
            set
            {
                // A level of 0 or below clears text 4 and hides state 9. For example, 5 shows
                // "+5".
                if (value <= 0)
                {
                    onUpdateTxt(4, string.Empty);
                    onUpdateState(9, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(9, UIStateType.Show);
                    onUpdateTxt(4, "+" + value);
                }
            }
        }

        List<JewelSlot> jewelSlots
        {
            set
            {
                onUpdateLst(5, value);
            }
        }

        ////////////////////////////////////////////////////////////////////
        public override void OnStart(object info)
        {
            base.OnStart(info);
            // info must be an EquipmentSlot, because the direct cast throws for any other type.
            equipSlot = (EquipmentSlot)info;
            // Widget 7 starts hidden. Only Wings slots pass it, together with widget 8, to
            // UIFeatureUnlock.Add.
            onUpdateState_ShowOrHide(7, false);
            if(equipSlot.SlotType == EquipmentSlotType.Wings)
            UIFeatureUnlock.Add( 32, insID, 7, 8, -1 );    

            // For example, slot type value 3 gives "1034_3" and "1035_3".
            _ChangeNewKey = "1034_" + ((int)equipSlot.SlotType).ToString();
            _NewKey = "1035_" + ((int)equipSlot.SlotType).ToString();
            UIFeatureNew.instance.Add(_ChangeNewKey, insID, 10);
            UIFeatureNew.instance.Add( _NewKey, insID, 6);
            if (equipSlot != null)
            {
                CheckShowSlotName();
                // isEnable has to be set first, because equip is assigned only when it is true.
                isEnable = UIFeatureChara.CheckEquipSlotIsEnable(equipSlot.SlotType);
                if (isEnable)
                {
                    equip = equipSlot.equipment;
                }
            }
        }

        /// <summary>
        /// The name label is shown and filled only when the slot holds no equipment, and hidden
        /// otherwise.
        /// </summary>
        void CheckShowSlotName()
        {
            if (equipSlot.equipment == null)
            {
                onUpdateState(1, UIStateType.Show);
                _name = UIFeatureChara_Equip.GetEquipSlotName(equipSlot.SlotType);
                return;
            }
            onUpdateState(1 ,UIStateType.Hide);
        }

        public void UpdateLvAndJewelSlots()
        {
            if (equipSlot != null)
            {
                lv = equipSlot.Level;
                // Converts the slot's own socket list into the list shown in widget 5.
                jewelSlots = UIFeatureChara_Equip.GetEquipJewelSlotsForShow(equipSlot.JewelSlots);
            }
        }

        public void Check()
        {
            // Written before any panel loads, so that panel and the jewel binders can read the
            // slot type.
            TD.val["EquipmentDetail_slotType"] = equipSlot.SlotType;
            if (equipSlot.equipment != null)
            {
                // Slots with a suit id above -1 open the suit variant of the detail panel. Other
                // slots choose the white-quality variant or the normal one by the item's quality.
                if ( UIFeatureChara_Equip.GetEquipSlotSuitid( (int)equipSlot.SlotType ) > -1 )
                {
                    UIHub.instance.LoadUI(UIPanelType.DetailEquip_Chara_S, "UI_DetailEquip_Chara");
                }
                else
                {
                    if ( equipSlot.equipment.Quality.QualityType == ItemQualityType.White )
                    {
                        UIHub.instance.LoadUI( UIPanelType.DetailEquip_Chara_S_White );
                    }
                    else
                    {
                        UIHub.instance.LoadUI( UIPanelType.DetailEquip_Chara_S );
                    }
                }
                
            }
            else if (UIFeatureChara.CheckEquipSlotIsEnable(equipSlot.SlotType))
            {
                // An empty but enabled slot opens the selection panel. An empty disabled slot does
                // nothing.
                UIHub.instance.LoadUI(UIPanelType.EquipSelect_Chara);
            }
        }

		public override void OnEnd()
		{
			base.OnEnd();
            // Matches both Adds in OnStart, including the widget indices 6 and 10.
            UIFeatureNew.instance.Remove(_NewKey, insID, 6);
            UIFeatureNew.instance.Remove(_ChangeNewKey, insID, 10);
		}
	}
}
