/*
 * Shows the level-up panel for the equipment slot whose type is stored in TD.val.
 * UpdateLevelUpDetail shows the current and next level and computes the level cap as the lower of
 * the slot's LevelMax and the character's level. It sums the attribute gains and gold costs up to
 * that cap and switches the buttons between single-level and to-cap modes. When the slot needs a
 * section-up instead, the same refresh closes this panel and opens the section-up panel. Both
 * buttons send EquipSlotLevelup with a target level, and the reply handlers run
 * UpdateLevelUpDetail again and broadcast a detail refresh. _lvUpMax is set in UpdateLevelUpDetail
 * and read by UpdateCostInfo and both buttons, so that refresh must run first.
 */
using System;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Effect;

namespace WelriLix.Business.UI
{
    public class UIBinderEquipLvUp : UIBinder
    {
        /// <summary>
        /// Backing field for _levelupToTopCost, whose getter lets the to-cap button reuse the
        /// summed cost shown on the panel.
        /// </summary>
        private int TopCost;
        private int costMoney;
        private EquipmentSlot equipSlot;

        public UIBinderEquipLvUp(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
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

        private string _lvTitle { set { onUpdateTxt(6, value); } }

        private string _lv { set { onUpdateTxt(7, value); } }
        private string _lvNext { set { onUpdateTxt(8, value); } }

        private string _lvdMax { set { onUpdateTxt(9, value); } }

        private string _advanceAttributeTitle { set { onUpdateTxt(10, value); } }

        private string _attribute { set { onUpdateTxt(11, value); } }
        private string _attributeNext { set { onUpdateTxt(12, value); } }
        private string _attributeMax { set { onUpdateTxt(13, value); } }

        private int _levelupCost { set { UIFeatureCommon.SetCostTxt(insID, 14, ENUM_CONDITION.ENUM_CONDITION_GOLD, value); } }
        /// <summary>
        /// Stores the to-cap total and shows it through SetCostTxt on element 15.
        /// </summary>
        private int _levelupToTopCost { get { return TopCost; } set { TopCost = value; UIFeatureCommon.SetCostTxt(insID, 15, ENUM_CONDITION.ENUM_CONDITION_GOLD, TopCost); } }
        #endregion

        public override void OnStart()
        {
            base.OnStart();

            //===========================================
            //绑定按键
            onUpdateName(17, DataParserHelper.getMessage(4835));
            onUpdateName(18, DataParserHelper.getMessage(4841));

            //===========================================
            //绑定文本
            onUpdateTxt(16, DataParserHelper.getMessage(4237));
            onUpdateTxt(5, DataParserHelper.getMessage(10046));

            _lvTitle = DataParserHelper.getMessage(4753);

            UpdateLevelUpDetail();
        }

        #region 按键绑定

        public override void OnBtnClose()
        {
            base.OnBtnClose();

            UIHub.instance.CloseUI(insID);
        }
        #endregion

        private int _lvUpMax;
        public void UpdateLevelUpDetail()
        {
            EquipmentSlotType eType = (EquipmentSlotType)WelriLix.Module.Data.TD.val["EquipmentDetail_slotType"];
            equipSlot = GameSystem.PlayerManager.Instance.player.equipmentSlots.Slots[eType];
            if (equipSlot == null)
            {
                UnityEngine.Debug.LogError("====== dev ===> check equip error!");
                return;
            }
            UpdateBasicInfo();

            int _lvUpPrev = equipSlot.Level;
            _lv = _lvUpPrev.ToString();
            int _lvUpNext = equipSlot.Level + 1;
            _lvNext = _lvUpNext.ToString();
            // The cap is the lower of the two values: LevelMax 50 with character level 32 gives
            // 32, and LevelMax 30 with level 32 gives 30.
            _lvUpMax = (equipSlot.LevelMax <= DataStorage.Instance.my_character_info.level ? equipSlot.LevelMax : DataStorage.Instance.my_character_info.level);
            string _lvUpMaxTmp = DataParserHelper.getMessage(4843);
            // The message text holds a "%num%" placeholder that is replaced with the cap.
            _lvUpMaxTmp = _lvUpMaxTmp.Replace("%num%", _lvUpMax.ToString());
            _lvdMax = _lvUpMaxTmp;

            UpdateAttributesInfo(_lvUpNext, _lvUpMax);
            UpdateCostInfo();
            // This check runs after the panel is filled. On Section it closes this panel by its
            // type and opens the section-up panel with a hint.
            if (UIFeatureChara_Equip.GetEquipLvUpTpye(equipSlot) == UIEnum_EquipLvUp.Section)
            {
                UIHub.instance.CloseUI(UIPanelType.EquipLvUp);
                UIHub.instance.LoadUI(UIPanelType.EquipLvSectionUp, null);
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4411), 400f);
            }
        }

        private void UpdateBasicInfo()
        {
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

        private void UpdateAttributesInfo(int _lvUpNext, int _lvUpMax)
        {
            _advanceAttributeTitle = equipSlot.equipment.MainAttribute.DisplayName + ": ";
            // The current value is the slot's level and section score plus the main attribute's
            // base value, as on the section-up panel.
            float _attributeNum = (UIFeatureChara_Equip.GetMyEquipSlotLevelUpScoreAndLevelSectionUpScore((int)equipSlot.SlotType) + equipSlot.equipment.MainAttribute.StatValue);
            _attribute = _attributeNum.ToString();
            // Bonus of the next single level; the loop then adds the levels after next up to the
            // cap. With current level 10 and cap 13, levels 11, 12 and 13 are summed.
            float _attributeStep = EquipmentSlot.GetStatValue(PlayerManager.Instance.player.ClassType, equipSlot.SlotType, _lvUpNext, equipSlot.Grade);
            float _attributeNumAll = _attributeStep;
            // When the next level already exceeds the cap, for example level 32 with cap 32, the
            // loop doesn't run and the total equals the single step for level 33.
            for (int _lvTmp = _lvUpNext + 1; _lvTmp <= _lvUpMax; _lvTmp++)
            {
                float _attributeStepTmp = EquipmentSlot.GetStatValue(PlayerManager.Instance.player.ClassType, equipSlot.SlotType, _lvTmp, equipSlot.Grade);
                _attributeNumAll += _attributeStepTmp;
            }
            // The int casts drop the fraction, so a step of 12.7 shows "+12".
            _attributeNext = "+" + (int)_attributeStep;

            string _attributeMaxTemp = DataParserHelper.getMessage(4844);
            _attributeMaxTemp = _attributeMaxTemp.Replace("%num%", "+" + ((int)_attributeNumAll).ToString());
            _attributeMax = _attributeMaxTemp;
        }

        private void UpdateCostInfo()
        {
            // The single-level cost is the first cost of the first LevelUpCost entry, and an empty
            // list shows 0.
            _levelupCost = equipSlot.LevelUpCost.Count <= 0 ? 0 : equipSlot.LevelUpCost[0].Costs[0].Value;
            int _levelupCostAll = 0;
            int _lvTmp = 0;
            // The first cap minus level entries are summed. Level 10 with cap 13 sums three
            // entries, a shorter list is summed in full, and a cap at or below the level sums
            // nothing.
            foreach (var temp in equipSlot.LevelUpCost)
            {
                if (_lvTmp < (_lvUpMax - equipSlot.Level))
                {
                    _levelupCostAll += temp.Costs[0].Value;
                    _lvTmp++;
                }
                else
                {
                    break;
                }
            }
            _levelupToTopCost = _levelupCostAll;

            // At the cap, element 16 is shown and elements 20 and 15 are hidden; below it the
            // reverse applies.
            if (_lvUpMax == equipSlot.Level)
            {
                onUpdateState_ShowOrHide(16, true);
                onUpdateState_ShowOrHide(20, false);
                onUpdateState_ShowOrHide(15, false);
            }
            else
            {
                onUpdateState_ShowOrHide(16, false);
                onUpdateState_ShowOrHide(20, true);
                onUpdateState_ShowOrHide(15, true);
            }
        }

        private bool is_to_top = false;
        public void OnEquipLevelupButton()
        {
            is_to_top = false;

            // A single level needs the level below the cap and enough gold for the first cost, and
            // the target sent is level plus one. Without enough gold the panel plays the fail
            // sound and closes.
            if (equipSlot.Level < _lvUpMax)
            {
                if (UIFeatureCommon.CheckCostMoneyEnough(1, equipSlot.LevelUpCost[0].Costs[0].Value))
                {
                    UIFeatureCommon.SaveCharacterAttribute();

                    Protocol_character.EquipSlotLevelup((int)equipSlot.SlotType, equipSlot.Level + 1);

                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_EQUIP_LEVEL_UP);
                }
                else
                {
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                    UIHub.instance.CloseUI(UIPanelType.EquipLvUp);
                }
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4378), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        public void OnEquipLevelupToTopButton()
        {
            is_to_top = true;

            if (equipSlot.Level < _lvUpMax)
            {
                // Checks gold against the displayed to-cap total. The target is then taken again
                // from LevelMax and player.Level.Level, not from the character info that _lvUpMax
                // used.
                if (UIFeatureCommon.CheckCostMoneyEnough(1, _levelupToTopCost))
                {
                    UIFeatureCommon.SaveCharacterAttribute();

                    int levelLimit;
                    // Both branches play the same sound; only levelLimit differs.
                    if (equipSlot.LevelMax <= GameSystem.PlayerManager.Instance.player.Level.Level)
                    {
                        levelLimit = equipSlot.LevelMax;
                        AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_EQUIP_LEVEL_UP);
                    }
                    else
                    {
                        levelLimit = GameSystem.PlayerManager.Instance.player.Level.Level;
                        AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_EQUIP_LEVEL_UP);
                    }

                    Protocol_character.EquipSlotLevelup((int)equipSlot.SlotType, levelLimit);
                }
                else
                {
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                    UIHub.instance.CloseUI(UIPanelType.EquipLvUp);
                }
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4378), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        /// <summary>
        /// After a level-up reply, the particle on element 19 plays, the attribute changes show,
        /// and the panel refreshes. The refresh may switch to the section-up panel if the slot now
        /// needs one.
        /// </summary>
        public void RepEquipSlotLevelup()
        {
            UIHub.instance.GetHolder(insID).GetObj(19).GetComponent<Efx_Particle>().Play();
            UIFeatureCommon.ShowModifiedAttributePairStrings();
            UpdateLevelUpDetail();
            UINotifyMgr.Broadcast("UI_UpdateEquipmentDetail");
        }

        /// <summary>
        /// The upgrade reply refreshes in the same way, without the particle.
        /// </summary>
        public void RepEquipSlotUpgrade()
        {
            UIFeatureCommon.ShowModifiedAttributePairStrings();
            UpdateLevelUpDetail();
            UINotifyMgr.Broadcast("UI_UpdateEquipmentDetail");
        }

    }
}
