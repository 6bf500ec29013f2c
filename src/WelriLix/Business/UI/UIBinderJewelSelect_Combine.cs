/*
 * Builds the list of jewel levels offered for combining the jewel stored in TD.obj. It gathers bag
 * jewels with that jewel's stat type, takes the highest-level one, and creates one item per lower
 * level by stepping the item id down by one for each level. CheckUpdateJewelList rebuilds the list
 * only when TD.val carries a selection index of 0, and it consumes that key.
 */
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System.Collections.Generic;
using System.Linq;

namespace WelriLix.Business.UI
{
	public class UIBinderJewelSelect_Combine: UIBinder
	{
		private List<Item> _JewelList { get; set; }
		private List<Item> JewelList { get { return _JewelList; } set {
				_JewelList = value;
				onUpdateLst (UIBindeElement.jewelList, value);
			}}

		private Jewel jewel;
		public UIBinderJewelSelect_Combine (int uiPanelType, int instanceID) : base (uiPanelType, instanceID) { }

		/// <summary>
		/// Reused buffers: list2 becomes the same instance as JewelList, so each rebuild clears and
		/// refills the list already on display.
		/// </summary>
		private List<Item> list1 = new List<Item> ();
		private List<Item> list2 = new List<Item> ();

		// 启动
		public override void OnStart ()
		{
			base.OnStart ();
			jewel = (Jewel)TD.obj ["InventorySelectedJewel"];

			// 生成物品
			UpdateJewelList ();
		}
		public override void OnBtnClose ()
		{
			base.OnBtnClose ();
			UIHub.instance.CloseUI (insID);
		}

		/// <summary>
		/// 检查是否需要更新宝石列表
		/// 更新数据 从列表中获取宝石 后，有可能更新列表 若 是列表中第一个 的已装备的宝石<点击宝石替换> 则 更新宝石列表
		/// </summary>
		public void CheckUpdateJewelList ()
		{
			bool isReplace = false;
			// The key is removed whether or not it is 0, so one stored index triggers at most one
			// check.
			if (TD.val.ContainsKey ("UI_JewelCombine_CurSelectJewelIdxInList")) {
				// 若获去宝石为列表首位且 是列表中第一个 的已装备的宝石<点击宝石替换> 则 更新宝石列表
				if ((int)TD.val ["UI_JewelCombine_CurSelectJewelIdxInList"] == 0)
					isReplace = true;

				// 清除宝石替换的列表idx数据
				TD.val.Remove ("UI_JewelCombine_CurSelectJewelIdxInList");
			}
			if (isReplace == false)
				return;

			UpdateJewelList ();
		}

		private void UpdateJewelList ()
		{
			list1.Clear();
			// 从背包获得列表
			foreach (var item in InventoryManager.Instance.GetItems(ItemType.Jewel)) {
				if (item.Type != ItemType.Jewel)
					continue;
				// Only jewels with the same stat type as the selected jewel are gathered.
				if ((item as Jewel).StatType != jewel.StatType)
					continue;
				list1.Add (item);
			}
			// 排序 按 等级排序
			list1 = list1.OrderByDescending (i => (i as Jewel).JewelLevel).ToList ();

			// 创建合成列表
			JewelList = CreateCombineJewelList (list1);
		}

		// 创建合成列表
		private List<Item> CreateCombineJewelList (List<Item> ownJewelList)
		{
			list2.Clear ();
			// With no matching jewel in the bag, the result is an empty list.
			if (ownJewelList.Count > 0) {
				// Item ids are treated as consecutive per level: level lv has id top id minus (top
				// level minus lv).
				int jewelLevel = (ownJewelList [0] as Jewel).JewelLevel;
				int jewelItemId = (ownJewelList [0] as Jewel).Id;

				// 物品能合成下个等级跳过自己等级
				Jewel nextLvJewel = (Jewel)ItemManager.Instance.CreateItem (ownJewelList [0].Id + 1);
				if (nextLvJewel != null) {
					// Example continued: when 1005 exists, this adds new items for ids 1004, 1003,
					// 1002 and 1001.
					for (int lv = jewelLevel; lv > 0; lv--) {
						int jewelItemIdTemp = jewelItemId - (jewelLevel - lv);
						list2.Add (ItemManager.Instance.CreateItem (jewelItemIdTemp));
					}
				} else {	// 遍历宝石等级创建 背包中有但可合到下一级里面没有的物品(自己当前最高等级的物品)
					// Example continued: when 1005 does not exist, this adds only 1003, 1002 and
					// 1001, and a level 1 top jewel adds nothing.
					for (int lv = jewelLevel - 1; lv > 0; lv--) {
						int jewelItemIdTemp = jewelItemId - (jewelLevel - lv);
						list2.Add (ItemManager.Instance.CreateItem (jewelItemIdTemp));
					}
				}
			}
			// The entries are items created fresh by ItemManager, not the bag's own instances.
			return list2;
		}
	}
}
