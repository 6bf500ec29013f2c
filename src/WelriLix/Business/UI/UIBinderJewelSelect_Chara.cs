/*
 * Lists the bag jewels that can go into the jewel slot taken from TD.obj, sorted by level from
 * highest to lowest. If the slot already holds a jewel, that jewel is shown in its own container
 * and left out of the list. Jewels whose stat type matches a jewel already inlaid in the
 * equipment's slots are filtered out, except the stat type of the jewel being replaced. The two
 * filters write into reused buffer fields, and the final sort copies the result into a new list.
 */
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System.Collections.Generic;
using System.Linq;

namespace WelriLix.Business.UI
{
	public class UIBinderJewelSelect_Chara : UIBinder
	{
		/// <summary>
		/// Public and static, and reassigned on every OnStart.
		/// </summary>
		public static JewelSlot jewelSlot;
		private bool _isEquipedAndShortList = false;

		private List<Item> _jewelList { set {
				if (isEquipedAndShortList)
					onUpdateLst (UIBindeElement.jewelList_equipInsert, value);
				else
					onUpdateLst (UIBindeElement.jewelList, value);
			}}
		/// <summary>
		/// Only ever reassigned, never changed in place, so the bag's own Items list is left
		/// untouched.
		/// </summary>
		private List<Item> _allJewelList;

		private bool isEquipedAndShortList { get { return _isEquipedAndShortList; } set {
				_isEquipedAndShortList = value;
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
		private Jewel _equipedItem { get; set; }
		private Jewel equipedItem { get { return _equipedItem; } set {
				_equipedItem = value;
				onUpdateSonItem (UIBindeElement.container_equipedItem, value);
			}}

		public UIBinderJewelSelect_Chara (int uiPanelType, int instanceID) : base (uiPanelType, instanceID) { }

		public override void OnStart ()
		{
			base.OnStart ();
			jewelSlot = (JewelSlot)TD.obj ["ReplaceJewel_jewelSlot"];

			UpdateJewelSlotList ();
		}
		public override void OnBtnClose ()
		{
			base.OnBtnClose ();
			UIHub.instance.CloseUI (insID);
		}


		public void UpdateJewelSlotList ()
		{
			// 从背包获得装备列表
			_allJewelList = InventoryManager.Instance.GetInventoryBag (InventoryType.JewelBag).Items;

			// 过滤 1.获得 宝石装备 按钮是否 显示 装备中按钮 2.是否 已镶嵌某一宝石
			if (jewelSlot.jewel != null) {
				// equipedItem is only assigned here, so GetEnbledJewelsForEquipedSlot can rely on
				// it being non-null.
				isEquipedAndShortList = true;
				equipedItem = jewelSlot.jewel;
			} else {
				isEquipedAndShortList = false;
			}	// 不可重复扣道具，排除 3.己镶嵌同属性宝石 filter 本选项可以再次被镶嵌宝石

			// 3. 获得 更替宝石 按钮能否显示 ，不能则不能显示更替按钮
			if (isEquipedAndShortList == false)
				_allJewelList = GetEnbledJewelsForSlot (_allJewelList);
			else
				_allJewelList = GetEnbledJewelsForEquipedSlot (_allJewelList);

			// 排序 按 等级排序
			_allJewelList = _allJewelList.OrderByDescending (i => (i as Jewel).JewelLevel).ToList ();

			// 生成列表 装备可能常有120个 防止创建过多引用 ，临时List滚动条循环使用item
			_jewelList = _allJewelList;
		}

		/// <summary>
		/// Reused on every call, and the returned list is this field, so the caller must copy it
		/// before the next call clears it.
		/// </summary>
		private List<Item> list1 = new List<Item> ();
		private List<Item> GetEnbledJewelsForSlot (List<Item> allJewels)
		{
			list1.Clear ();
			// 把自己装备 宝石的所有宝石栏的的物品的类型 filter选项，不可同类型再镶嵌
			List<JewelSlot> slots = UIFeatureChara_Equip.GetSlotsForInlay ((EquipmentSlotType)TD.val ["EquipmentDetail_slotType"]);
			List<Jewel> equipedJewels = UIFeatureChara_Equip.GetEquipedJewels (slots);
			List<ActorStatType> statTypesForFilter = UIFeatureChara_Equip.GetEquipedJewelTypes (equipedJewels);
			// Remove drops only one occurrence; for example, inlaid types Atk and Def with an
			// equipped Atk jewel leave only Def in the filter, so Atk jewels stay listed as
			// replacements.
			if (equipedItem != null)
				statTypesForFilter.Remove (equipedItem.StatType);

			// Each bag jewel is kept unless its StatType is still in the filter.
			foreach (var item in allJewels) {
				if (statTypesForFilter.Contains ((item as Jewel).StatType))
					continue;
				else
					list1.Add (item);
			}
			return list1;
		}
		private List<Item> list2 = new List<Item> ();
		private List<Item> GetEnbledJewelsForEquipedSlot (List<Item> allJewels)
		{
			list2.Clear ();
			// 去除 自己已装备物品选项
			foreach (var item in allJewels) {
				// Matching is by Id, so every bag entry sharing the equipped jewel's Id is
				// dropped, not just one.
				if (item.Id == equipedItem.Id)
					continue;
				else
					list2.Add (item);
			}
			// The remaining jewels then go through the same stat-type filter as an empty slot.
			return GetEnbledJewelsForSlot (list2);
		}
	}
}
