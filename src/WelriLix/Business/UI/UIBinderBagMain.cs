/*
 * Drives the bag panel. It reads the equipment, jewel and prop inventories and the jewels on the
 * player's equipment slots, sorts each into display order, and sends the results to numbered view
 * slots through the base binder's onUpdate* calls. Assigning one of the private list properties is
 * what pushes data to the view, so each onUpdate* method only builds a list and assigns it.
 * OnStart fills the static labels, calls UpdateList, may offer the melting shop when the equipment
 * bag is full, and then selects group index 0. OnEnd removes the TD.val flag that OnStart set.
 * Extending the bag passes through cost and confirmation dialogs before the request is sent.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    public class UIBinderBagMain : UIBinder
    {
        public UIBinderBagMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        /// <summary>
        /// Assigning this sends the list to view slot 1 and also keeps it in __equipList so the
        /// getter can return it.
        /// </summary>
        private List<Item> _equipList
        {
            set
            {
                __equipList = value;
                onUpdateLst(1, value);
            }
            get
            {
                return __equipList;
            }
        }
        private List<Item> __equipList;

        /// <summary>
        /// This is write-only: the list goes to slot 2 and is not stored.
        /// </summary>
        private List<Item> _jewelList
        {
            set
            {
                onUpdateLst(2, value);
            }
        }

        /// <summary>
        /// Assigning this sends equipped jewels to slot 3 and keeps them in __equipedJewelList.
        /// </summary>
        private List<Item> _equipedJewelList
        {
            set
            {
                __equipedJewelList = value;
                onUpdateLst(3, value);
            }
            get
            {
                return __equipedJewelList;
            }
        }
        private List<Item> __equipedJewelList;

        /// <summary>
        /// This is write-only: the list goes to slot 4 and is not stored.
        /// </summary>
        private List<Item> _propList
        {
            set
            {
                onUpdateLst(4, value);
            }
        }

        /// <summary>
        /// Holds text of the form count/capacity, such as "37/50", shown in slot 5.
        /// </summary>
        private string _inventorySize
        {
            set
            {
                onUpdateTxt(5, value);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            // The key exists only while the panel is open, because OnEnd removes it.
            TD.val["IsCheckInventory"] = 1;
            onUpdateTxt(16, DataParserHelper.getMessage(4539));
            onUpdateTxt(17, DataParserHelper.getMessage(4540));
            onUpdateName(15, DataParserHelper.getMessage(4541));
            UIFeatureUnlock.Add(19, insID, 10, 11, -1);
            onUpdateTxt(12, DataParserHelper.getMessage(4536));
            onUpdateTxt(13, DataParserHelper.getMessage(4537));
            onUpdateTxt(14, DataParserHelper.getMessage(4538));

            onUpdateGroupNames(6, new List<string> {
                DataParserHelper.getMessage(4536),
                DataParserHelper.getMessage(4537),
                DataParserHelper.getMessage(4538)
            });
            UpdateList();
            this.initMeltingTip();

            onUpdateGroupIdx(6, 0);
        }

        public override void OnEnd()
        {
            base.OnEnd();
            TD.val.Remove("IsCheckInventory");
        }

        /// <summary>
        /// Acts only when the equipment bag holds at least ItemMax items and unlock entry "19" is
        /// enabled. Confirm opens the melting shop; Cancel does nothing.
        /// </summary>
        public void initMeltingTip()
        {
            Inventory equipInven = InventoryManager.Instance.GetInventoryBag(InventoryType.EquipmentBag);
            if (equipInven.Items.Count >= equipInven.ItemMax)
            {
                SystemUnlockStatus status = SystemUnlockManager.GetUnlock("19");
                if (status.enable)
                {
                    UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4578),
                    new Dictionary<UIEnum_CheckDlgBtnType, string>{
                        { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016) },
                        { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) } }, (btn) =>
                        {
                            if (btn == UIEnum_CheckDlgBtnType.Confirm)
                            {
                                UIHub.instance.LoadUI(UIPanelType.MeltingShop, null);
                            }
                        });
                }
            }
        }

        /// <summary>
        /// Rebuilds all four lists. The size text is refreshed as part of the equipment list.
        /// </summary>
        public void UpdateList()
        {
            onUpdateEquipmentList();
            onUpdateEquipedJewelList();
            onUpdateJewelList();
            onUpdatePropsList();
        }

        public void onUpdateEquipmentList()
        {
            Inventory bag = InventoryManager.Instance.GetInventoryBag(InventoryType.EquipmentBag);

            // Sorting ascending on 1000 minus a value is the same as sorting descending on that
            // value. Quality types 3 and 1 give keys 997 and 999, so quality 3 comes first, and
            // ties go to the higher ItemLevel. OrderBy is stable, so fully equal items keep their
            // bag order.
            _equipList = bag.Items.OrderBy(i => 1000 - (int)i.Quality.QualityType)
                                     .ThenBy(i => 1000 - i.ItemLevel)
                                     .ToList<Item>();

            _inventorySize = bag.Items.Count.ToString() + "/" + bag.ItemMax.ToString();
        }

        public void onUpdateEquipedJewelList()
        {
            List<Jewel> lst = PlayerManager.Instance.player.equipmentSlots.GetEquipedJewels();

            // When no jewel is equipped, slot 3 is hidden and _equipedJewelList keeps its previous
            // value rather than being cleared.
            if (lst.Count > 0)
            {
                _equipedJewelList = GetOrderJewelList<Jewel>(lst);
                onUpdateState(3, UIStateType.Show);
            }
            else
            {
                onUpdateState(3, UIStateType.Hide);
            }
        }

        public void onUpdateJewelList()
        {
            List<Item> lst = InventoryManager.Instance.GetInventoryBag(InventoryType.JewelBag).Items;

            _jewelList = GetOrderJewelList<Item>(lst);
        }

        /// <summary>
        /// Every item must be a Jewel, because the as-cast yields null for any other type and
        /// reading StatType then throws. Items whose stat is none of the four listed are left out
        /// of the result.
        /// </summary>
        private List<Item> GetOrderJewelList<T>(List<T> bagItems) where T : Item
        {
            List<Item> resultLst = new List<Item>();
            List<Item> lstStr = new List<Item>();
            List<Item> lstAgi = new List<Item>();
            List<Item> lstInt = new List<Item>();
            List<Item> lstEnd = new List<Item>();

            foreach (T item in bagItems)
            {
                switch ((item as Jewel).StatType)
                {
                    case ActorStatType.Strength: lstStr.Add(item); break;
                    case ActorStatType.Agility: lstAgi.Add(item); break;
                    case ActorStatType.Intellegence: lstInt.Add(item); break;
                    case ActorStatType.Endurance: lstEnd.Add(item); break;
                }
            }

            // Each stat group is sorted by quality and then level, both descending, unlike the
            // 1000-minus keys used for equipment.
            lstStr = lstStr.OrderByDescending(i => (int)i.Quality.QualityType)
                                   .ThenByDescending(i => i.ItemLevel).ToList<Item>();

            lstAgi = lstAgi.OrderByDescending(i => (int)i.Quality.QualityType)
                                   .ThenByDescending(i => i.ItemLevel).ToList<Item>();

            lstInt = lstInt.OrderByDescending(i => (int)i.Quality.QualityType)
                                   .ThenByDescending(i => i.ItemLevel).ToList<Item>();

            lstEnd = lstEnd.OrderByDescending(i => (int)i.Quality.QualityType)
                                  .ThenByDescending(i => i.ItemLevel).ToList<Item>();

            // The order of these appends fixes the group order on screen: Strength, Agility,
            // Intellegence, Endurance.
            resultLst.AddRange(lstStr);
            resultLst.AddRange(lstAgi);
            resultLst.AddRange(lstInt);
            resultLst.AddRange(lstEnd);

            return resultLst;
        }

        public void onUpdatePropsList()
        {
            List<Item> lst = UIFeatureBag.GetBagProps(DataStorage.Instance.my_character_info.id);
            // Negating the type puts higher type ids first, so types 5, 2 and 7 come out as 7, 5,
            // 2.
            List<Item> orderLst = lst.OrderBy(i => -UIFeatureBag.GetItemTypeByItemId(i.Id)).ToList();

            List<Item> resultLst = new List<Item>();

            // Groups items by type, with each group holding its items in their order from
            // orderLst.
            Dictionary<int, List<Item>> dic = new Dictionary<int, List<Item>>();
            for (int i = 0; i < orderLst.Count; i++)
            {
                int itemType = UIFeatureBag.GetItemTypeByItemId(orderLst[i].Id);
                if (dic.ContainsKey(itemType))
                {
                    dic[itemType].Add((orderLst[i]));
                }
                else
                {
                    dic.Add(itemType, new List<Item> { orderLst[i] });
                }
            }

            // Each group is re-sorted and appended in the order the dictionary enumerates its
            // values.
            foreach (List<Item> valueLst in dic.Values)
            {
                // A negated quality sorts quality descending, and 1000 minus the level sorts level
                // descending.
                List<Item> resortLst = valueLst.OrderBy(i => -(int)i.Quality.QualityType)
                                                           .ThenBy(i => 1000 - i.ItemLevel).ToList();
                for (int i = 0; i < resortLst.Count; i++)
                {
                    resultLst.Add(resortLst[i]);
                }
            }

            _propList = resultLst;
        }

        /// <summary>
        /// Refreshes only the size text; the equipment list itself is not rebuilt here.
        /// </summary>
        public void onExtendBagSuccess()
        {
            Inventory bag = InventoryManager.Instance.GetInventoryBag(InventoryType.EquipmentBag);
            _inventorySize = bag.Items.Count.ToString() + "/" + bag.ItemMax.ToString();
        }

        public void OnMeltinButton()  //"熔煉所"
        {
            UIHub.instance.LoadUI(UIPanelType.MeltingShop, null);
        }

        public void OnExtendInventoryButton()
        {
            // Suppresses the default click sound, since every branch below plays its own effect.
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            Inventory equipBag = InventoryManager.Instance.GetInventoryBag(InventoryType.EquipmentBag);
            // Five expansions is the cap, matching the five expand_cost fields. At the cap, only a
            // notice with a Confirm button is shown.
            if (equipBag.SizeExpandCount >= 5)
            {
                UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4474), new Dictionary<UIEnum_CheckDlgBtnType, string>{
                    { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)}
                }, null);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
            else
            {
                package_setting prototype = PrototypeStorage.Instance.s_package_setting;
                // The list is indexed by SizeExpandCount, which is 0 to 4 here because of the
                // check above. After two expansions, for example, expand_cost3 applies.
                List<int> expandCostList = new List<int>() { prototype.expand_cost1, prototype.expand_cost2, prototype.expand_cost3, prototype.expand_cost4, prototype.expand_cost5 };
                int expandCost;
                // When the bag's ExpandCost has no entries, the expansion is treated as costing 0.
                if (equipBag.ExpandCost.Costs.Count > 0) expandCost = expandCostList[equipBag.SizeExpandCount];
                else expandCost = 0;
                if (CurrencyManager.Instance.GetCurrency(CurrencyType.Diamond).Stack >= expandCost)
                {
                    string des = DataParserHelper.getMessage(4475);
                    // %num% becomes the capacity after expansion: an ItemMax of 50 with a
                    // SizePerExpand of 10 shows 60.
                    des = des.Replace("%num%", (equipBag.ItemMax + equipBag.SizePerExpand).ToString());
                    UIHub.instance.LoadCheckCostDialogUI(DataParserHelper.getMessage(4473), UIFeatureCommon.GetItemIcon(2), expandCost, des,
                            new Dictionary<UIEnum_CheckDlgBtnType, string>{
                            {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)}, {UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016)} },
                            (btn) =>
                            {
                                // The callback also suppresses the default sound and plays its own
                                // effect for each button.
                                AudioManager.Instance.Skip_Default_Button_Sound = true;
                                if (btn == UIEnum_CheckDlgBtnType.Confirm)
                                {
                                    // Only the request is sent here; the size label changes when
                                    // onExtendBagSuccess runs.
                                    Protocol_character.BagExpand(equipBag.SizeExpandCount);
                                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_BAG_BUY);
                                }
                                else
                                {
                                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                                }
                            });
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
                }
                else
                {
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                    // Diamonds fall short of the cost, so the cost goes to CheckCostMoneyEnough
                    // with the currency type UIFeatureSysCost returns for the melting-shop
                    // daily-buy entry.
                    UIFeatureCommon.CheckCostMoneyEnough(UIFeatureSysCost.GetBuyCurrencyType(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_MELTINGSHOP), expandCost);
                }
            }
        }

        public void OnCloseInventoryButton()
        {

        }

        /// <summary>
        /// Hides slots 7 to 9 and then shows only the one matching idx. Any idx other than Equip,
        /// Jewel or Prop leaves all three hidden.
        /// </summary>
        public void SelectTab(int idx)
        {
            onUpdateState(7, UIStateType.Hide);
            onUpdateState(8, UIStateType.Hide);
            onUpdateState(9, UIStateType.Hide);
            switch ((UIEnum_BagMenu)idx)
            {
                case UIEnum_BagMenu.Equip:
                    onUpdateState(7, UIStateType.Show);
                    break;
                case UIEnum_BagMenu.Jewel:
                    onUpdateState(8, UIStateType.Show);
                    break;
                case UIEnum_BagMenu.Prop:
                    onUpdateState(9, UIStateType.Show);
                    break;
            }
        }
    }
}
