/*
 * Lists the bag equipment that fits the chosen equipment slot and the player's class, best first,
 * and shows the item already in that slot in its own container when there is one. OnStart reads
 * the slot type from TD.val, looks up the player's matching slot, then builds the list. The
 * isEquipAndShortList setter switches the put-off and equipped texts and also decides which list
 * element _equipList writes to, so it has to be set before the list is assigned.
 */
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using System.Collections.Generic;
using System.Linq;
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
	public class UIBinderEquipSelect_Chara : UIBinder
	{
		/// <summary>
		/// Public and static, so every instance and any other class sees the slot type set by the
		/// most recent OnStart.
		/// </summary>
		public static EquipmentSlotType slotType;
		private EquipmentSlot slot;
		/// <summary>
		/// Write-only, and the target element is chosen from isEquipAndShortList at the moment of
		/// assignment.
		/// </summary>
		private List<Pair<bool, Equipment>> _equipList { set {
				if (isEquipAndShortList)
					onUpdateLst (UIBindeElement.equipList_equipInsert, value);
				else
					onUpdateLst (UIBindeElement.equipList, value);
			}}
		private bool _visualEquipedItem { set {
				if (value)
					onUpdateState (UIBindeElement.container_equipedItem, UIStateType.Show);
				else
					onUpdateState (UIBindeElement.container_equipedItem, UIStateType.Hide);
			}}
		/// <summary>
		/// The true flag marks the entry as the equipped one, while bag entries built below carry
		/// false.
		/// </summary>
		private Pair<bool, Equipment> _EquipedItem { set { onUpdateSonItem (UIBindeElement.container_equipedItem, value); } }

		private bool _isEquipAndShortList = false;
		private bool isEquipAndShortList { get { return _isEquipAndShortList; } set {
				_isEquipAndShortList = value;
				if (value) {
					onUpdateState (UIBindeElement.textPutOff, UIStateType.Hide);
					onUpdateState (UIBindeElement.textEquiped, UIStateType.Show);
					onUpdateState (UIBindeElement.container_equipedItem, UIStateType.Show);
				} else {
					onUpdateState (UIBindeElement.textPutOff, UIStateType.Show);
					onUpdateState (UIBindeElement.textEquiped, UIStateType.Hide);
					onUpdateState (UIBindeElement.container_equipedItem, UIStateType.Hide);
				}
			}}


		public UIBinderEquipSelect_Chara (int uiPanelType, int instanceID) : base (uiPanelType, instanceID) { }

		public override void OnStart ()
		{
			base.OnStart ();
			slotType = (EquipmentSlotType)TD.val ["EquipmentDetail_slotType"];
			slot = PlayerManager.Instance.player.equipmentSlots.Slots [slotType];

			UpdateEquipList ();
		}
		public override void OnBtnClose ()
		{
			base.OnBtnClose ();
			UIHub.instance.CloseUI (insID);
		}

		#region 装备列表
		public void UpdateEquipList ()
		{
			// 过滤 是否 显示 装备中按钮
			isEquipAndShortList = !(slot.equipment == null);
			// When the slot is empty, nothing is pushed here and the setter above has already
			// hidden the container.
			if (isEquipAndShortList)
				_EquipedItem = new Pair<bool, Equipment> (true, slot.equipment);

			// 从背包获得装备列表
			List<Pair<bool, Equipment>> eList = new List<Pair<bool, Equipment>> ();
			foreach (var item in InventoryManager.Instance.GetItems(ItemType.Equipment)) {
				// Items are checked again by Type before the casts, and only those matching
				// slotType and the player's ClassType are kept.
				if (item.Type != ItemType.Equipment)
					continue;
				if ((item as Equipment).Slot != slotType)
					continue;
				if ((item as Equipment).ClassLimit != PlayerManager.Instance.player.ClassType)
					continue;
				eList.Add (new Pair<bool, Equipment> (false, (Equipment)item));
			}

			// 排序 按 评分 优先 品质排序
			eList = eList.OrderByDescending (i => i.second.Score)
				.ThenByDescending (i => (int)i.second.Quality.QualityType)
				.ToList ();

			// 生成列表 装备可能常有120个 防止创建过多引用
			_equipList = eList;
		}

		#endregion
		public void RepEquipEquipment ()
		{
			UIFeatureCommon.ShowModifiedAttributePairStrings ();
			UINotifyMgr.Broadcast ("UI_UpdateEquipmentDetail");
		}
	}
}
