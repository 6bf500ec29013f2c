/*
 * Shows one item in an item cell or tooltip. OnStart accepts an Item, an item_info record or a
 * Goods entry, resolves it to an Item, and pushes icon, name, stack, quality and description into
 * numbered widgets. Equipment also gets score, main and extra attributes and the slot-level bonus.
 * When it belongs to one of the local player's equipment slots, it also gets that slot's level,
 * jewels and suit set. Jewels get their first non-zero stat. Click handlers store the item in
 * TD.obj or TD.val under a key and then load a detail panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
    public class UIBinderItemCommonItem : UIBinder
    {

        private ItemQualityType _Quality;

        private List<GameSystem.ItemSystem.JewelSlot> _jewels;

        private Item _item;

        /// <summary>
        /// The local player's equipment slot that this equipment belongs to. It is set only in
        /// OnStart and must be non-null for UpdateJewels and UpdateExtraAttribute.
        /// </summary>
        private EquipmentSlot equipSlot;

        private Goods _goods;

        public UIBinderItemCommonItem(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        private string _icon
        {
            set
            {
                this.onUpdateImg(1, value);
            }
        }

        private string _iconOverLay
        {
            set
            {
                if (value != string.Empty && value != null)
                {
                    this.onUpdateImg(36, value);
                    this.onUpdateState_ShowOrHide(36, true);
                }
                else
                {
                    this.onUpdateState_ShowOrHide(36, false);
                }
            }
        }

        private string _name
        {
            set
            {
                this.onUpdateTxt(2, value);
            }
        }

        private string desc
        {
            set
            {
                this.onUpdateTxt(20, value);
            }
        }

        private string _NameAndCount
        {
            set
            {
                this.onUpdateTxt(5, value);
            }
        }

        private string _label
        {
            set
            {
                this.onUpdateTxt(4, value);
            }
        }

        private UIStateType _max
        {
            set
            {
                this.onUpdateState(6, value);
            }
        }

        private ItemQualityType quality
        {
            get
            {
                return this._Quality;
            }
            set
            {
                // One quality value drives two widgets: the frame image in slot 3 and the color of
                // name text 2.
                this._Quality = value;
                base.onUpdateImg(3, UIFeatureCommon.GetQualityImg(this._Quality));
                base.onUpdateColor(2, UIFeatureCommon.GetQualityColor(this._Quality));
            }
        }

        private int _equip_level
        {
            set
            {
                this.onUpdateTxt(7, value.ToString());
            }
        }

        private string _equip_attribute
        {
            set
            {
                this.onUpdateTxt(8, value);
            }
        }

        private string _equip_attributeTitle
        {
            set
            {
                this.onUpdateTxt(30, value);
            }
        }

        private string _equip_exattribute
        {
            set
            {
                this.onUpdateTxt(9, value);
            }
        }

        private string _equitment_type
        {
            set
            {
                this.onUpdateTxt(10, value);
            }
        }

        private string _equipmentScore
        {
            set
            {
                this.onUpdateTxt(14, value);
            }
        }

        private List<ActorStat> _ExtraAttribute
        {
            set
            {
                this.onUpdateLst<ActorStat>(15, value);
            }
        }

        private string _equipBelongSlotname
        {
            set
            {
                this.onUpdateTxt(19, value);
            }
        }
        //slot score
        private string slotScore
        {
            set
            {
                this.onUpdateTxt(21, value);
            }
        }

        private List<GameSystem.ItemSystem.JewelSlot> jewels
        {
            get
            {
                return this._jewels;
            }
            set
            {
                this._jewels = value;
                this.onUpdateLst<GameSystem.ItemSystem.JewelSlot>(22, value);
            }
        }

        private bool isNoJewelTip
        {
            set
            {
                if (value)
                {
                    this.onUpdateState(23, UIStateType.Show);
                    string message = string.Empty;
                    // The tip text depends on the local character's level, not the item's: 30 or
                    // above picks message 4707, below picks 4708.
                    if (DataStorage.Instance.my_character_info.level >= 30)
                    {
                        message = DataParserHelper.getMessage(4707);
                    }
                    else
                    {
                        message = DataParserHelper.getMessage(4708);
                    }
                    this.onUpdateTxt(23, message);
                }
                else
                {
                    this.onUpdateState(23, UIStateType.Hide);
                }
            }
        }

        private List<Pair<int, int>> suitEquips
        {
            set
            {
                this.onUpdateLst<Pair<int, int>>(24, value);
            }
        }

        private List<Pair<string, string>> suitAttribute
        {
            set
            {
                this.onUpdateLst<Pair<string, string>>(25, value);
            }
        }

        private List<string> jewelExtraAttribute
        {
            set
            {
            }
        }

        private int _heapCount
        {
            set
            {
            }
        }

        /// <summary>
        /// UpdateExtraAttribute fills types and actorStats in step, so index j in one matches index
        /// j in the other.
        /// </summary>
        private List<ActorStatType> types = new List<ActorStatType>();

        private List<ActorStat> actorStats = new List<ActorStat>();

        private List<string> statStringList = new List<string>();

        public override void OnStart(object info)
        {
            base.OnStart();
            // An Item is used directly. An item_info is looked up by instance id in the inventory,
            // falling back to a new item built from its item_id. A Goods entry supplies its item.
            // Anything else leaves _item null and the cell unfilled.
            this._item = (info as Item);
            if (this._item == null)
            {
                item_info battleItemInfo = info as item_info;
                if (battleItemInfo != null)
                {
                    _item = InventoryManager.Instance.GetItem(battleItemInfo.id);
                    if (_item == null)
                    {
                        _item = ItemManager.Instance.CreateItem(battleItemInfo.item_id);
                    }
                }
            }
            if (this._item == null)
            {
                this._goods = (info as Goods);
                if (this._goods != null)
                {
                    this._item = this._goods.item;
                }
            }
            if (this._item != null)
            {
                this.onUpdateTxt(16, DataParserHelper.getMessage(4718));
                this.onUpdateTxt(17, DataParserHelper.getMessage(4717));
                this.onUpdateTxt(18, DataParserHelper.getMessage(4719));
                this.onUpdateTxt(31, DataParserHelper.getMessage(4721));
                this.onUpdateTxt(32, DataParserHelper.getMessage(4720));
                this.onUpdateTxt(33, DataParserHelper.getMessage(4722));
                this.onUpdateTxt(34, DataParserHelper.getMessage(4723));
                this.onUpdateTxt(35, DataParserHelper.getMessage(4724));

                this._icon = this._item.IconName;
                this._iconOverLay = this._item.IconOverlayName;
                this._name = this._item.Name;
                // The count is wrapped in italic and color rich-text tags after the name, a line
                // break and message 4357; equipment overwrites this below without the tags.
                this._NameAndCount = this._item.Name + "\n" + DataParserHelper.getMessage(4357) + "<i><color=#FFEE00FF>" + this._item.Stack.ToString() + "</color></i>";

                this.onUpdateTxt(29, this._item.Name + DataParserHelper.getMessage(4357) + "<color=#C64227FF>" + this._item.Stack.ToString() + "</color>");
                this.onUpdateTxt(26, this._item.Stack.ToString());
                UIFeatureCommon.ReSizeNumberBg(base.insID, 27, this._item.Stack);
                
                this.quality = this._item.Quality.QualityType;

                this._equip_level = this._item.ItemLevel;
                this._equip_exattribute = this._item.Description;
                this._equitment_type = this._item.Type.ToString();
                // The description is written only when the item's Id has a dict_item_config entry;
                // otherwise widget 20 keeps what it showed.
                if (PrototypeStorage.Instance.dict_item_config.ContainsKey(this._item.Id))
                {
                    this.desc = PrototypeStorage.Instance.dict_item_config[this._item.Id].description;
                }

                if (this._item is Equipment)
                {
                    Equipment equipment = this._item as Equipment;
                    this._label = DataParserHelper.getMessage(4227) + equipment.ItemLevel.ToString();
                    // Equipment hides widget 6 and labels the cell with message 4227 plus the item
                    // level instead of a stack count.
                    this._max = UIStateType.Hide;

                    this._NameAndCount = equipment.Name + "\n" + DataParserHelper.getMessage(4357) + equipment.Stack.ToString();
                    this._equipmentScore = equipment.Score.ToString();
                    this._equip_attribute = equipment.MainAttribute.StatValue.ToString();
                    this._equip_attributeTitle = equipment.MainAttribute.DisplayName + ":";
                    // Template 10011 gets the main attribute's display name in "%name%" and its
                    // value in "%value%".
                    string value = DataParserHelper.getMessage(10011);
                    value = value.Replace("%name%", equipment.MainAttribute.DisplayName);
                    value = value.Replace("%value%", equipment.MainAttribute.StatValue.ToString());
                    this.onUpdateTxt(37, value); ;

                    this._ExtraAttribute = equipment.ExtraAttributeString;
                    // Text 39 shows the base value and slot bonus separately and text 40 shows
                    // their sum; value 120 with bonus 30 gives "120+30" and "150".
                    int levelBonus = UIFeatureChara_Equip.GetMyEquipSlotLevelUpScoreAndLevelSectionUpScore((int)equipment.Slot);
                    this.onUpdateTxt(39, equipment.MainAttribute.StatValue.ToString() + "+" + levelBonus.ToString());
                    this.onUpdateTxt(40, (equipment.MainAttribute.StatValue + levelBonus).ToString());

                    // Reads the local player's equipment slot at the equipment's Slot index, so
                    // PlayerManager must already hold a player.
                    this._equipBelongSlotname = UIFeatureChara_Equip.GetEquipSlotName(PlayerManager.Instance.player.equipmentSlots.Slots[equipment.Slot].SlotType);
                    // If the equipment belongs to no slot, the score stays "0" and the jewel and
                    // suit widgets are not touched.
                    this.slotScore = "0";
                    equipSlot = UIFeatureChara_Equip.GetBelongEquipSlot(equipment);
                    if (equipSlot != null)
                    {
                        // A positive slot level is prefixed without a space, so level 3 turns
                        // "Sword" into "+3Sword".
                        if (equipSlot.Level > 0)
                        {
                            this._name = "+" + equipSlot.Level + equipment.Name;
                        }
                        this.slotScore = equipSlot.SlotScore.ToString();
                        UpdateJewels();

                        UpdateSuitEquips((int)equipSlot.SlotType);
                    }
                }
                else
                {
                    // Other items show the stack passed through UIStackMax, with a "+" appended
                    // when the stack exceeds StackMax.
                    this._label = " " + DataParserHelper.getMessage(4357) + this._item.Stack.UIStackMax().ToString();
                    if (this._item.Stack > this._item.StackMax)
                    {
                        this._label = " " + DataParserHelper.getMessage(4357) + this._item.Stack.UIStackMax() + "+";
                    }
                }
                // This test is independent of the Equipment test above, so a Jewel also gets the
                // stack label.
                if (this._item is Jewel)
                {
                    Jewel jewel = this._item as Jewel;
                    string statDisplayName = ActorStatTypeDatabase.Instance.GetStatDisplayName(jewel.StatType);
                    this.onUpdateTxt(12, statDisplayName);
                    string newAttributeValue = string.Empty;
                    string strAttribut = string.Empty;
                    // Only the first stat with a non-zero modifier is shown, in plain and colored
                    // form. If none qualifies, both texts are set to empty.
                    foreach (ActorStatType key in jewel.Stats.StatsList.Keys)
                    {
                        ActorAttribute actorAttribute = jewel.Stats.StatsList[key] as ActorAttribute;
                        if (actorAttribute != null && actorAttribute.StatModifierValue != 0f)
                        {
                            newAttributeValue = jewel.Stats.StatsList[key].DisplayName + " +" + actorAttribute.StatModifierValue;
                            strAttribut = jewel.Stats.StatsList[key].DisplayName + " <color=#c43d22ff>+" + actorAttribute.StatModifierValue + "</color>";
                            break;
                        }
                    }
                    this.onUpdateTxt(13, newAttributeValue);
                    this.onUpdateTxt(38, strAttribut);
                    this.onUpdateImg(28, UIFeatureBag.GetJewelImg_S(jewel));
                }
            }
        }

        public void LookItemDetail()
        {
            if (this._item == null)
            {
                return;
            }
            TD.obj["LookItemDetail"] = this._item;
            UIHub.instance.LoadUI(UIPanelType.ShowItemDetail, null);
        }

        public void ShowItemDetail()
        {
            if (this._item == null)
            {
                return;
            }
            // The panel is chosen by item type. Equipment also sets the "EquipmentDropItemDetail"
            // flag and wraps the item in a Pair whose first value is false.
            if (this._item.Type == ItemType.Jewel)
            {
                TD.obj["InventorySelectedJewel"] = this._item;
                UIHub.instance.LoadUI(UIPanelType.DetailJewel_Bag, null);
            }
            else if (this._item.Type == ItemType.Equipment)
            {
                TD.val["EquipmentDropItemDetail"] = 1;
                TD.obj["EquipmentItemDetail"] = new Pair<bool, Equipment>(false, (Equipment)this._item);
                UIHub.instance.LoadUI(UIPanelType.DetailEquip_Bag, null);
            }
            else
            {
                TD.obj["InventoryPropsItem"] = this._item;
                UIHub.instance.LoadUI(UIPanelType.DetailProp_Bag, null);
            }
        }

        public void CheckRecipe4Make()
        {
            // Only recipe items broadcast their Id on "MeltShow_SelectRecipe"; other items do
            // nothing.
            if (this._item != null && this._item.Type == ItemType.Recipe)
            {
                UINotifyMgr.Broadcast<int>("MeltShow_SelectRecipe", this._item.Id);
            }
        }

        public void EquipedJewelClick()
        {
            // Unlike the jewel path in ShowItemDetail, this also sets "InventoryJewelEquiped" to 1
            // before loading the same panel.
            TD.obj["InventorySelectedJewel"] = this._item;
            TD.val["InventoryJewelEquiped"] = 1;
            UIHub.instance.LoadUI(UIPanelType.DetailJewel_Bag, null);
        }

        public void UpdateJewels()
        {
            // OnStart calls this only after GetBelongEquipSlot returned a slot, so equipSlot is
            // set. The no-jewel tip is shown when the slot has no opened jewel slots.
            this.jewels = UIFeatureChara_Equip.GetSlotsForInlay(this.equipSlot.SlotType);
            this.UpdateExtraAttribute();
            this.isNoJewelTip = (UIFeatureChara_Equip.GetOpenedJewelSlots(this.equipSlot.SlotType).Count <= 0);
        }

        private void UpdateExtraAttribute()
        {
            // With no slots for inlay, nothing is recomputed and the previous lists stay as they
            // were.
            if (this.jewels.Count <= 0)
            {
                return;
            }
            this.types.Clear();
            this.actorStats.Clear();
            // Each stat type is gathered once across every jewel in the slot, keeping the first
            // stat seen for its display name; empty jewel slots are skipped.
            for (int i = 0; i < this.equipSlot.JewelSlots.Count; i++)
            {
                Jewel jewel = this.equipSlot.JewelSlots[i].jewel;
                if (jewel != null)
                {
                    foreach (ActorStatType key in jewel.Stats.Stats.Keys)
                    {
                        ActorAttribute stat = jewel.Stats.GetStat<ActorAttribute>(key);
                        if (!this.types.Contains(stat.StatType))
                        {
                            this.types.Add(stat.StatType);
                            this.actorStats.Add(stat);
                        }
                    }
                }
            }
            this.statStringList.Clear();
            for (int j = 0; j < this.types.Count; j++)
            {
                // The value is read from the slot's own Stats, filtered to base-add modifiers from
                // jewel sources. Two jewels sharing a stat therefore yield one line.
                float modifiedValue = this.equipSlot.Stats.GetModifiedValue(this.types[j], StatModifierType.StatModifierBaseAdd, StatModifierSource.Jewel);
                this.statStringList.Add(this.actorStats[j].DisplayName + " + " + modifiedValue);
            }
            this.jewelExtraAttribute = this.statStringList;
        }

        private void UpdateSuitEquips(int part)
        {
            // A suit id of -1 means no suit, and neither suit widget is updated.
            int equipSlotSuitid = UIFeatureChara_Equip.GetEquipSlotSuitid(part);
            if (equipSlotSuitid != -1)
            {
                List<Pair<int, int>> suitParts = new List<Pair<int, int>>();
                // Every enchant config entry with this suit id contributes its part, sorted
                // ascending, with repeats kept. Parts 3, 1, 2 of suit 7 become the pairs (7,1),
                // (7,2), (7,3).
                List<int> parts = (from i in (from i in PrototypeStorage.Instance.dict_enchant_config
                                              where i.Value.suitid == equipSlotSuitid
                                              select i).OrderBy(i => i.Value.part)
                                   select i.Value.part).ToList<int>();
                for (int j = 0; j < parts.Count; j++)
                {
                    suitParts.Add(new Pair<int, int>(equipSlotSuitid, parts[j]));
                }
                this.suitEquips = suitParts;
                this.suitAttribute = UIFeatureChara_Equip.GetCurSuitAttrs(PrototypeStorage.Instance.dict_suit_config.Val(equipSlotSuitid, null));
            }
        }

        public void ShowGuildGoodsDetail()
        {
            // Needs _goods, which OnStart sets only for Goods input. Equipment goods open
            // ShopGoodsDetail and other goods open ShopGoodsDetail_1.
            TD.obj["ItemMackerGoods_goodsDetail"] = this._goods;
            if (this._goods.item.Type == ItemType.Equipment)
            {
                UIHub.instance.LoadUI(UIPanelType.ShopGoodsDetail, null);
            }
            else
            {
                UIHub.instance.LoadUI(UIPanelType.ShopGoodsDetail_1, null);
            }
        }
    }
}
