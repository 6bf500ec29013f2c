/*
 * Shows the section-up panel that raises an equipment slot to its next grade. UpdateLevelUpDetail
 * reads the slot type from TD.val, finds the slot, and sets the panel's state and name, icon and
 * quality. It then takes the config row for the next grade to show the new level limit and bonus,
 * shows the current main attribute, and runs UpdateCostInfo. UpdateCostInfo splits the slot's
 * upgrade cost into a gold total and a list of required items, which the upgrade button later
 * checks against the common bag and gold. RepEquipSlotUpgrade handles the reply by closing this
 * panel, opening the level-up panel and broadcasting a refresh to the detail panel.
 */
using System;
using System.Collections.Generic;
using GameSystem.ItemSystem;
using GameSystem;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderEquipLvSectionUp : UIBinder
    {
        /// <summary>
        /// Filled by UpdateCostInfo and read by the upgrade button; it stays null until a refresh
        /// reaches UpdateCostInfo.
        /// </summary>
        private List<Item> upgradeMeterialCost;
        private int costMoney;
        private EquipmentSlot equipSlot;

        public UIBinderEquipLvSectionUp(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        #region !!!绑定属性 (只写)   private

        private string _equipIcon { set { onUpdateImg(1, value); } }
        /// <summary>
        /// A null or empty overlay name hides image 2 instead of setting it.
        /// </summary>
        private string _equipIconOverlay
        {
            set
            {
                if (value != null && value != string.Empty)
                {
                    onUpdateImg(2, value);
                    onUpdateState_ShowOrHide(2, true);
                }
                else
                {
                    onUpdateState_ShowOrHide(2, false);
                }
            }
        }
        private ItemQualityType _Quality;
        /// <summary>
        /// Quality sets both image 3 and the colour of element 4, the same element that shows the
        /// equipment name.
        /// </summary>
        private ItemQualityType _equipQuality
        {
            get { return _Quality; }
            set
            {
                _Quality = value;
                onUpdateImg(3, UIFeatureCommon.GetQualityImg(_Quality));
                onUpdateColor(4, UIFeatureCommon.GetQualityColor(_Quality));
            }
        }
        private string _equipName { set { onUpdateTxt(4, value); } }

        private string _equipLevel { set { onUpdateTxt(7, value); } }

        private string _equipLevel_NextSection { set { onUpdateTxt(8, value); } }

        private string _attributeTitle { set { onUpdateTxt(9, value); } }
        private string _attribute { set { onUpdateTxt(10, value); } }
        private string _attribute_NextSection { set { onUpdateTxt(11, value); } }

        /// <summary>
        /// The gold amount is shown through SetCostTxt on element 15 rather than as plain text.
        /// </summary>
        private int _levelUpgradeCost { set { UIFeatureCommon.SetCostTxt(insID, 15, ENUM_CONDITION.ENUM_CONDITION_GOLD, value); } }

        private List<Item> _meterialList { set { onUpdateLst(13, value); } }

        /// <summary>
        /// Only None shows element 14; every other value hides it.
        /// </summary>
        private UIEnum_EquipLvUp isLvupOrBreakoutOrLvupToTop
        {
            set
            {
                if (value == UIEnum_EquipLvUp.None)
                {
                    onUpdateState(14, UIStateType.Show);
                }
                else
                {
                    onUpdateState(14, UIStateType.Hide);
                }
            }
        }

        #endregion

        public override void OnStart()
        {
            base.OnStart();

            //===========================================
            //绑定按键
            onUpdateName(16, DataParserHelper.getMessage(4836));

            //===========================================
            //绑定文本
            onUpdateTxt(6, DataParserHelper.getMessage(4840));

            onUpdateTxt(5, DataParserHelper.getMessage(10044));
            onUpdateTxt(12, DataParserHelper.getMessage(10045));

            UpdateLevelUpDetail();
        }

        #region 按键绑定

        public override void OnBtnClose()
        {
            base.OnBtnClose();

            UIHub.instance.CloseUI(insID);
        }
        #endregion

        public void UpdateLevelUpDetail()
        {
            EquipmentSlotType eType = (EquipmentSlotType)WelriLix.Module.Data.TD.val["EquipmentDetail_slotType"];
            equipSlot = GameSystem.PlayerManager.Instance.player.equipmentSlots.Slots[eType];
            // With no slot the method logs and returns, so the panel keeps whatever it showed
            // before.
            if (equipSlot == null)
            {
                UnityEngine.Debug.LogError("====== dev ===> check equip error!");
                return;
            }
            isLvupOrBreakoutOrLvupToTop = UIFeatureChara_Equip.GetEquipLvUpTpye(equipSlot);

            UpdateBasicInfo();

            // Cleared first so the next-section level is empty when no config row matches.
            // _attribute_NextSection is only written on a match.
            _equipLevel_NextSection = string.Empty;

            _equipLevel = equipSlot.Level.ToString();
            // The first row whose grade is the current grade plus one and whose part is the slot
            // type is used. For example, Grade 1 on slot type 3 uses the grade 2 row for part 3,
            // and an effect_value of 120 shows "+120".
            foreach (var temp in PrototypeStorage.Instance.dict_equipslot_upgrade_config.Values)
            {
                if (temp.grade == (equipSlot.Grade + 1) && temp.part == (int)equipSlot.SlotType)
                {
                    _equipLevel_NextSection = temp.levellimit.ToString();
                    _attribute_NextSection = "+" + temp.effect_value.ToString();
                    break;
                }
            }

            _attributeTitle = equipSlot.equipment.MainAttribute.DisplayName + ": ";
            // The current value is the slot's level and section score plus the main attribute's
            // base value, for example 30 + 100 shown as "130".
            _attribute = ((UIFeatureChara_Equip.GetMyEquipSlotLevelUpScoreAndLevelSectionUpScore((int)equipSlot.SlotType) + equipSlot.equipment.MainAttribute.StatValue)).ToString();

            UpdateCostInfo();
        }

        private void UpdateBasicInfo()
        {
            // Level 5 on "Sword" shows "+5Sword" with no space, while level 0 shows the bare name.
            if (equipSlot.Level >= 1)
            {
                _equipName = "+" + equipSlot.Level.ToString() + equipSlot.equipment.Name;
            }
            else
            {
                _equipName = equipSlot.equipment.Name;
            }
            _equipIcon = equipSlot.equipment.IconName;
            _equipIconOverlay = equipSlot.equipment.IconOverlayName;
            _equipQuality = equipSlot.equipment.Quality.QualityType;
        }

        private void UpdateCostInfo()
        {
            // Both totals are reset on each call so repeated refreshes don't add up.
            costMoney = 0;

            upgradeMeterialCost = new List<Item>();
            foreach (CommonCost cost in equipSlot.UpgradeCost.Costs)
            {
                // Every Currency cost adds to costMoney, which the button compares with gold. Each
                // Item cost keeps its item, whose Stack is the required count, and other cost
                // types are skipped.
                if (cost.Type == CostType.Currency)
                {
                    costMoney += cost.Value;
                }
                else if (cost.Type == CostType.Item)
                {
                    CostItem costItem = (CostItem)cost;
                    upgradeMeterialCost.Add(costItem.item);
                }
            }

            _levelUpgradeCost = costMoney;
            _meterialList = upgradeMeterialCost;
        }

        public void OnEquipLevelUpgradeButton()
        {
            // Called before any check, so it runs even when no request ends up being sent.
            UIFeatureCommon.SaveCharacterAttribute();

            List<Item> items = InventoryManager.Instance.GetInventoryBag(InventoryType.CommonBag).Items;
            bool haveItems = true;
            // For each required item the stacks of every bag entry with the same Id are summed.
            // For example, needing 5 with stacks of 3 and 4 gives 7, which is enough. The scan
            // stops at the first shortfall.
            foreach (Item mitem in upgradeMeterialCost)
            {
                int haveNumber = 0;
                foreach (Item item in items)
                {
                    if (item.Id == mitem.Id)
                    {
                        haveNumber += item.Stack;
                    }
                }

                if (haveNumber < mitem.Stack)
                {
                    haveItems = false;
                    break;
                }
            }

            // Gold is checked first, so a lack of gold is reported even when items are also
            // missing, and items only decide the outcome once gold is enough.
            if (CurrencyManager.Instance.GetCurrency(CurrencyType.Gold).Value < costMoney)
            {
                UIFeatureCommon.CheckCostMoneyEnough(1, costMoney);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
            else if (haveItems)
            {
                Protocol_character.EquipSlotUpgrade((int)equipSlot.SlotType);

                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_EQUIP_LEVEL_UP);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4377), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        /// <summary>
        /// The reply closes this panel by its type, opens the level-up panel, shows a hint and
        /// broadcasts a refresh that the detail panel's event name matches.
        /// </summary>
        public void RepEquipSlotUpgrade()
        {
            UIFeatureCommon.ShowModifiedAttributePairStrings();

            UIHub.instance.CloseUI(UIPanelType.EquipLvSectionUp);
            UIHub.instance.LoadUI(UIPanelType.EquipLvUp, null);
            UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4412), 400f);
            UINotifyMgr.Broadcast("UI_UpdateEquipmentDetail");
        }
    }
}
