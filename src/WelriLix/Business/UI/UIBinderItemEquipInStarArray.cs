/*
 * Shows one equipment slot in the star array equipment list and opens a panel when the slot is
 * checked. OnStart stores the slot and sets its level text and icon, and DoCheck later reads that
 * same stored slot.
 */
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{	
	public class UIBinderItemEquipInStarArray : UIBinder {
		private EquipmentSlot Equip;

		public UIBinderItemEquipInStarArray (int uiPanelType, int instanceID) : base(uiPanelType, instanceID) {}

		public override void OnStart(object info) {
			base.OnStart(info);

			Equip = info as EquipmentSlot;

			if (Equip.Level > 0) {
				onUpdateTxt(3, "+" + Equip.Level);
				onUpdateState_ShowOrHide(4, true);
			} else {
				onUpdateState_ShowOrHide (4, false);
			}

			if (Equip.equipment != null) {
				onUpdateImg(2, Equip.equipment.IconName);
				onUpdateState_ShowOrHide (2, true);
			} else {
				onUpdateState_ShowOrHide (2, false);
			}
		}

		public void DoCheck() {
			// The slot type goes into TD.val before any panel loads. An empty slot whose type is
			// not enabled opens nothing.
			TD.val ["EquipmentDetail_slotType"] = Equip.SlotType;

			if (Equip.equipment != null) {
				if (Equip.equipment.Quality.QualityType == ItemQualityType.White) {
					UIHub.instance.LoadUI (UIPanelType.DetailEquip_Chara_S_White);
				} else {
					UIHub.instance.LoadUI (UIPanelType.DetailEquip_Chara_S);
				}
			} else {
				if (UIFeatureChara.CheckEquipSlotIsEnable(Equip.SlotType)) {
					UIHub.instance.LoadUI(UIPanelType.EquipSelect_Chara);
				}
			}
		} 
	}
}
