/*
 * Bag and equipment helpers for the UI: jewel combining, item counts and category filters, jewel
 * display styles, and melting. The static constructor subscribes the combine-result handler to the
 * "Server_JewelCombine" notification, so it is registered once any member of this class has been
 * used. equipMeltList and pendingEquipMeltList are shared state: items sent to melting move to the
 * pending list and stay out of the rebuilt melt list until the inventory drops them. QuickMelting
 * reruns itself through HTTP callbacks, wearing upgrades one at a time before melting in groups of
 * six.
 */
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace WelriLix.Business.UI
{
    public static class UIFeatureBag
    {
        /// <summary>
        /// Only error code 0 shows the success tip, closes the jewel detail panel and broadcasts
        /// "UI_UpdateJewel"; any other code does nothing here.
        /// </summary>
        public static void Succ_Server_JewelCombine(int errorCode)
        {
            if (errorCode == 0)
            {
                //提示一下：gem升级成功
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4358), 400f);
                UIHub.instance.CloseUI(UIPanelType.DetailJewel_Bag);
                UINotifyMgr.Broadcast("UI_UpdateJewel");
            }
        }
        static UIFeatureBag()
        {
            UINotifyMgr.Register<int>(Succ_Server_JewelCombine, "Server_JewelCombine");
        }
        public static void JewelCombine(int compositeJewelID)
        {
            // Only sends the request; closing the panel and broadcasting happen in
            // Succ_Server_JewelCombine when a "Server_JewelCombine" notification arrives.
            Protocol_character.JewelCombine(compositeJewelID);
        }

        #region Item
        public static int GetJewelItemAmount(int itemID)
        {
            // Reads only the first jewel-bag entry with this id, so the result is that entry's
            // Stack; 0 when there is no entry or it is not a Jewel.
            Jewel jewel = UIFeatureBag.GetJewelInBag(itemID);
            if (jewel != null)
            {
                return UIFeatureBag.GetJewelInBag(itemID).Stack;
            }
            return 0;
        }

        /// <summary>
        /// 获取道具item的总数量
        /// </summary>
        /// <param name="propID"></param>
        /// <returns></returns>
        public static int GetPropItemAmount(int propID)
        {
            // Sums Stack over every common-bag entry with the id, e.g. stacks of 20 and 5 give 25.
            List<Item> props = new List<Item>();
            InventoryManager.Instance.GetInventoryBag(InventoryType.CommonBag).Items.ForEach(i => { if (i.Id == propID) { props.Add(i); } });
            int tot = 0;
            foreach (var item in props)
            {
                tot += item.Stack;
            }
            return tot;
        }

        /// <summary>
        /// 获取我的道具，即"物资"类型
        /// </summary>
        /// <param name="characterID"></param>
        /// <returns></returns>
        public static List<Item> GetBagProps(int characterID)
        {
            List<Item> props = new List<Item>();
            List<Item> _b = InventoryManager.Instance.GetInventoryBag(InventoryType.CommonBag).Items;

            ENUM_ITEM_TYPE type = ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_NONE;
            foreach (Item item in _b)
            {
                // The type comes from the item_info whose id equals the bag item's UId; items with
                // no such info get NONE and are left out, as are types not in the list below.
                type = UIFeatureBag.GetItemTypeByID(characterID, item.UId);
                if (type == ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_MATERIAL ||
                    type == ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_RECIPE ||
                    type == ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_PET_FOOD ||
                    type == ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_POTION ||
                    type == ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_CHEST ||
                    type == ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_OTHER
                    )
                {
                    props.Add(item);
                }
            }
            return props;
        }
        private static ENUM_ITEM_TYPE GetItemTypeByID(int characterID, int itemid)
        {
            List<item_info> item = DataStorage.Instance.dict_item_info_arr.Val(characterID);
            // For the player's own character, my_item_info_arr replaces the per-character
            // dictionary entry.
            if (characterID == DataManager.my_character_id) { item = DataStorage.Instance.my_item_info_arr; }
            if (item != null)
            {
                item_info item1 = item.Find(i => i.id == itemid);
                if (item1 != null)
                {
                    // The bag field holds the item's category and is cast straight to
                    // ENUM_ITEM_TYPE.
                    return (ENUM_ITEM_TYPE)item1.bag; //道具
                }
            }
            return ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_NONE;
        }
        public static int GetItemTypeByItemId(int ItemId)
        {
            // Returns the configured item_type, or 0 for an id missing from dict_item_config.
            item_config config = PrototypeStorage.Instance.dict_item_config.Val(ItemId);
            if (config != null)
            {
                return config.item_type;//道具
            }
            return 0;
        }
        public static bool CheckIsPet(int characterID, int itemid)
        {
            pet_info petInfo = null;
            List<pet_info> item = DataStorage.Instance.dict_pet_info_arr.Val(characterID);
            if (item != null)
            {
                // True only when the character has a pet list holding a pet whose id equals
                // itemid.
                petInfo = item.Find(i => i.id == itemid);
            }
            return petInfo == null ? false : true;

        }

        #endregion

        #region Equipment
        /// <summary>
        /// Each entry pairs an equipment with a flag that is true for the first six entries in
        /// sorted order.
        /// </summary>
        public static List<Pair<bool, Equipment>> equipMeltList = new List<Pair<bool, Equipment>>();
        /// <summary>
        /// Equipment already sent to melting; entries are kept until the inventory no longer holds
        /// their UId.
        /// </summary>
        public static List<Equipment> pendingEquipMeltList = new List<Equipment>();
        public static void ResetEquipMeltList()
        {
            List<GameSystem.ItemSystem.Item> _equips = InventoryManager.Instance.GetItems(ItemType.Equipment);
            // Lowest quality type first, then lower SourceValue, the same order QuickMelting uses.
            _equips = _equips.OrderBy(i => (int)i.Quality.QualityType).ThenBy(i => i.SourceValue).ToList();

            List<Equipment> _pendings = new List<Equipment>();
            foreach (Equipment item in pendingEquipMeltList)
            {
                if (InventoryManager.Instance.GetItem(item.UId) != null)
                {
                    _pendings.Add(item);
                }
            }
            pendingEquipMeltList = _pendings;

            // Rebuilt with pending items skipped; e.g. 8 equipments with 1 pending give 7 entries,
            // the first six flagged true and the seventh false.
            equipMeltList = new List<Pair<bool, Equipment>>();
            int meltAvaiCount = 0;

            for (int i = 0; i < _equips.Count; ++i)
            {
                if (!(_equips[i] is Equipment)) { continue; }
                if (pendingEquipMeltList.Contains((Equipment)_equips[i])) { continue; }
                equipMeltList.Add(new Pair<bool, Equipment>(meltAvaiCount < 6, (Equipment)_equips[i]));
                ++meltAvaiCount;
            }
        }
        public static void RemoveEquipMeltListByEquipSlotWare(GameSystem.ItemSystem.Item equippedOne)
        {
            // Removes the entry whose equipment is the one being worn, compared by reference.
            equipMeltList.RemoveAll(i => i.second == (equippedOne as Equipment));//装备栏上待equip的item 与 equipMeltList中移除if 存在;
        }
        public static void RemoveEquipMeltListByMelting(List<Equipment> equips)
        {
            // Adding the melted items to the pending list keeps ResetEquipMeltList from putting
            // them back while they are still in the inventory.
            equips.ForEach(i => equipMeltList.RemoveAll(j => j.second == i));
            equips.ForEach(i => pendingEquipMeltList.Add(i));
        }
        #endregion

        public static Jewel GetJewelInBag(int jewelID)
        {
            // null when no jewel-bag item has this id or the found item is not a Jewel.
            return InventoryManager.Instance.GetInventoryBag(InventoryType.JewelBag).Items.Find(i => i.Id == jewelID) as Jewel;
        }
        public static Color GetJewelColor(Jewel jewel)
        {
            // Stat types without a case stay white.
            Color c = Color.white;
            switch (jewel.StatType)
            {
                case GameSystem.ActorStatType.Strength:
                    c = new Color(232f / 255f, 61f / 255f, 102f / 255f);
                    break;
                case GameSystem.ActorStatType.Agility:
                    c = new Color(69f / 255f, 163f / 255f, 87f / 255f);
                    break;
                case GameSystem.ActorStatType.Intellegence:
                    c = new Color(18f / 255f, 49f / 255f, 254f / 255f);
                    break;
                case GameSystem.ActorStatType.Endurance:
                    c = new Color(249f / 255f, 162f / 255f, 82f / 255f);
                    break;
            }
            return c;
        }
        public static string GetJewelImg_S(Jewel jewel)
        {
            // Stat types without a case give an empty icon name.
            string t = string.Empty;
            switch (jewel.StatType)
            {
                case GameSystem.ActorStatType.Strength:
                    t = "Icon_prop_gem_inlay_P";
                    break;
                case GameSystem.ActorStatType.Agility:
                    t = "Icon_prop_gem_inlay_G";
                    break;
                case GameSystem.ActorStatType.Intellegence:
                    t = "Icon_prop_gem_inlay_B";
                    break;
                case GameSystem.ActorStatType.Endurance:
                    t = "Icon_prop_gem_inlay_O";
                    break;
            }
            return t;
        }
        public static void Order4Jewels<T>(List<T> list) where T : GameSystem.ItemSystem.Item
        {
            // Every element must be a Jewel, since the cast result is dereferenced; OrderBy is
            // stable, so jewels of the same stat keep their order, and refilling the same list
            // lets the caller see the new order.
            List<T> ordered = list.OrderBy(i => (int)(i as Jewel).StatType).ToList();
            list.Clear();
            list.AddRange(ordered);
        }

        public static bool isBetterEquip(int item_proto,int new_score)
        {
            // Stays 0 when the proto has no equip config or nothing is worn in that part, so any
            // positive new score then counts as better.
            int old_score = 0;
            if (PrototypeStorage.Instance.dict_equip_config.ContainsKey(item_proto))
            {
                equip_config equip_c = PrototypeStorage.Instance.dict_equip_config[item_proto];
                int part = equip_c.part;
                foreach (item_info t in DataStorage.Instance.my_item_info_arr)
                {
                    // The first worn item (bag EQUIP, amount above 0) in the same part supplies
                    // the old score.
                    if(t.bag == (int)ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_EQUIP &&t.part ==part && t.amount > 0)
                    {
                        GameSystem.ItemSystem.Equipment euip_c = (GameSystem.ItemSystem.Equipment)GameSystem.ItemSystem.ItemManager.Instance.GetItemByStorage(t);
                        old_score = euip_c.Score;
                        break;
                    }
                }
            }


            // Strictly greater, so an equal score is not better.
            if(new_score>old_score)
            {
                return true;
            }

            return false;
        }
        public static void CurrencyDelayRoll(float delay, CurrencyType type)
        {
            UIHub.instance.GetBinders<UIBinderItemCurrency>(UIPanelType.ItemCurrency).ForEach(i => i.DelayRoll(delay, type));
        }
        public static void QuickMelting()
        {
            List<GameSystem.ItemSystem.Item> _equips = InventoryManager.Instance.GetItems(ItemType.Equipment);
            _equips = _equips.OrderBy(i => (int)i.Quality.QualityType).ThenBy(i => i.SourceValue).ToList();
            // An empty equipment list shows the done tip and stops; this is also how the chain of
            // repeated calls ends.
            if (_equips.Count <= 0) { UIHudText_ValsChangeTip.instance.Show("Quick Melting Done!", 400f); return; }
            foreach (GameSystem.ItemSystem.Item _temp in _equips)
            {
                GameSystem.ItemSystem.Equipment _equip = _temp as GameSystem.ItemSystem.Equipment;//要装备的item
                EquipmentSlotType _type = UIFeatureChara_Equip.GetEquipEnumType(_equip);
                // Equipments with no slot type are never worn here and are left for melting.
                if (_type != EquipmentSlotType.None)//装备的槽位
                {
                    Dictionary<EquipmentSlotType, EquipmentSlot> _slots = PlayerManager.Instance.player.equipmentSlots.Slots;//已穿装备列表
                    EquipmentSlot _slot = _slots[_type];// 格子里穿的装备 就是穿上的那个装备
                    if (_slot.equipment != null)//格子里是有装备
                    {
                        // A higher-scoring item replaces the worn one; the method registers itself
                        // as the HTTP callback and returns, so each round wears at most one item
                        // and the next round rebuilds the list from the inventory.
                        if (_equip.Score > _slot.equipment.Score)//取出 需要装备 装备的score>格子里穿的装备的score
                        {
                            UIFeatureChara_Equip.EquipSlotWear(_equip);//穿装备
                            ProtocolManager.SetHttpCallback(QuickMelting, () =>
                            {
                                UnityEngine.Debug.LogError("QuickMelting Failed");
                            });  //穿好，并进行快速熔解
                            return;
                        }
                    }
                    else//格子是空
                    {
                        // An empty slot is filled with the first fitting item whatever its score.
                        UIFeatureChara_Equip.EquipSlotWear(_equip);
                        ProtocolManager.SetHttpCallback(QuickMelting, () =>
                        {
                            UnityEngine.Debug.LogError("QuickMelting Failed");
                        });  //穿好，并进行快速熔解
                        return;
                    }
                }
            }
            //进行快速熔解
            int e1=0, e2=0, e3=0, e4=0, e5=0, e6=0;
            {
                // Reached only when nothing can be worn; the first six in sort order, lowest
                // quality first, are melted and unused ids stay 0, e.g. 4 equipments send e5 and
                // e6 as 0.
                for (int i = 0; i < _equips.Count; i++)
			    {
			        if(i==0){e1=_equips[i].UId;}
                    if (i == 1) { e2 = _equips[i].UId; }
                    if (i == 2) { e3 = _equips[i].UId; }
                    if (i == 3) { e4 = _equips[i].UId; }
                    if (i == 4) { e5 = _equips[i].UId; }
                    if (i == 5) { e6 = _equips[i].UId; }

			    }
                Protocol_character.MeltingEquipment(e1, e2, e3, e4, e5, e6);
                // The callback runs QuickMelting again, so melting repeats six at a time until the
                // equipment list is empty.
                ProtocolManager.SetHttpCallback(QuickMelting, () =>
                {
                    UnityEngine.Debug.LogError("QuickMelting Failed");
                });  //快速熔解
            }
        }
        public static List<item_info> GetMelthSuit() 
        {
            // Keeps mix-bag entries with amount above 0 whose item_id has an enchant config, then
            // sorts them by item_id ascending.
            List<item_info> items = new List<item_info>();
            for (int i = 0; i < DataStorage.Instance.my_item_info_arr.Count;i++)
            {
                if (DataStorage.Instance.my_item_info_arr[i].bag == (int)ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_MIX
                    && DataStorage.Instance.my_item_info_arr[i].amount >0
                    && PrototypeStorage.Instance.dict_enchant_config.ContainsKey(DataStorage.Instance.my_item_info_arr[i].item_id))
                {
                    items.Add(DataStorage.Instance.my_item_info_arr[i]);
                }
            }
            return items.OrderBy(i=>(int)(i.item_id)).ToList();
        }
    }
}
