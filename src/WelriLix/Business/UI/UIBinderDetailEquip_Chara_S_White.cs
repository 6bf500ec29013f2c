/*
 * Shows the detail panel for one of the player's equipment slots. OnStart reads the slot type
 * stored in TD.val under "EquipmentDetail_slotType" and looks that slot up in the player's
 * equipment slots. It then builds four marker keys from the slot type and the slot's next grade
 * and registers them with UIFeatureNew before the first refresh. UpdateEquipmentDetail passes the
 * slot's equipment to child item 18 and sets the level-up buttons from the slot's level state.
 * OnEnd removes the same keys and reports a tip as read for each tip key whose value is above
 * zero. The jewel and set helpers fill lists bound to UI elements from the same shared slot.
 */
using GameSystem;
using GameSystem.ItemSystem;
using System;
using System.Collections.Generic;
using System.Linq;
using WelriLix.Util;

using WelriLix.Module.UI;
using WelriLix.Module.Data;
using UnityEngine.UI;
using WelriLix.Module.Effect;

namespace WelriLix.Business.UI
{
    public class UIBinderDetailEquip_Chara_S_White : UIBinder
    {
        /// <summary>
        /// These keys are built once in OnStart and kept in fields so OnEnd removes exactly the key
        /// and element pairs that were added.
        /// </summary>
        private string _ChangeNewKey = string.Empty;
        private string _LVSectionUpNewkey = string.Empty;
        private string _JewelNewkey = string.Empty;
        private string _LVUpNewkey = string.Empty;

        /// <summary>
        /// part is the slot type as an int and grage is the slot's grade plus one; OnEnd reuses
        /// both to build the tips-read arguments.
        /// </summary>
        private int part;
        private int grage;

        public UIBinderDetailEquip_Chara_S_White(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// The slot lives in a static member of UIBinderDetailEquip_Chara, so assigning it here
        /// changes the slot that class sees, and a change there changes this one.
        /// </summary>
        public EquipmentSlot slot
        {
            get { return UIBinderDetailEquip_Chara.slot; }
            set { UIBinderDetailEquip_Chara.slot = value; }
        }

        /// <summary>
        /// Cached by UpdateButtonState on each refresh.
        /// </summary>
        private UIEnum_EquipLvState lvUpState;

        #region !!!绑定属性 (只写)

        /// <summary>
        /// Each write-only binding pushes its value straight to the UI element with the given
        /// index; only the properties with a backing field keep the value.
        /// </summary>
        private string _equipIcon { set { onUpdateImg(1, value); } }

        private ItemQualityType _Quality;
        /// <summary>
        /// The value is kept in _Quality so it can be read back, and each assignment also sets
        /// image 2 to that quality's image.
        /// </summary>
        private ItemQualityType _equipQuality
        {
            get { return _Quality; }
            set
            {
                _Quality = value;
                onUpdateImg(2, UIFeatureCommon.GetQualityImg(_Quality));
            }
        }

        private string _equipName { set { onUpdateTxt(3, value); } }
        private string _initScore { set { onUpdateTxt(4, value); } }
        private string _equipSlotName { set { onUpdateTxt(5, value); } }

        private string _strengthenScore { set { onUpdateTxt(6, value); } }
        private string _equipLevel { set { onUpdateTxt(7, value); } }

        private string _equipMainAttribute { set { onUpdateTxt(8, value); } }
        private List<string> _extraAttribute { set { onUpdateLst(10, value); } }

        private List<Jewel> _jewels;
        /// <summary>
        /// The setter stores the list and binds it to list 9; ShowNotJewelTip and
        /// UpdateExtraAttribute then read the stored list.
        /// </summary>
        private List<Jewel> jewels
        {
            get { return _jewels; }
            set
            {
                _jewels = value;
                onUpdateLst(9, value);
            }
        }

        private List<string> _jewelExtraAttribute { set { onUpdateLst(11, value); } }

        private List<Pair<bool, string>> _suitEquip { set { onUpdateLst(12, value); } }
        private List<string> _suitAttribute { set { onUpdateLst(13, value); } }
        private UIStateType _suitPanel { set { onUpdateState(14, value); } }

        #endregion

        public override void OnStart()
        {
            base.OnStart();

            //===========================================
            //绑定按键
            onUpdateName(20, DataParserHelper.getMessage(4836));
            onUpdateName(16, DataParserHelper.getMessage(4838));
            onUpdateName(19, DataParserHelper.getMessage(4835));
            onUpdateName(29, DataParserHelper.getMessage(4837));

            //===========================================
            //绑定特性

            UIFeatureUnlock.Add(21, insID, 24, 25);

            UIFeatureUnlock.Add(22, insID, 26, 27);

            //===========================================
            //绑定子UI
            EquipmentSlotType eType = (EquipmentSlotType)WelriLix.Module.Data.TD.val["EquipmentDetail_slotType"];
            slot = GameSystem.PlayerManager.Instance.player.equipmentSlots.Slots[eType];

            part = (int)eType;
            // Worked case: slot type 4 at Grade 2 gives part 4, grage 3 and key "30_4_3", with the
            // other keys "1034_4", "1036_4" and "37_4".
            grage = slot.Grade + 1;
            _LVSectionUpNewkey = "30_" + part + "_" + grage;

            _ChangeNewKey = "1034_" + (int)eType;
            _JewelNewkey = "1036_" + (int)eType;
            _LVUpNewkey = "37_" + part;

            // Each key is tied to this instance and a UI element index; OnEnd must remove the same
            // key, instance and index.
            UIFeatureNew.instance.Add(_ChangeNewKey, insID, 21);
            UIFeatureNew.instance.Add(_LVSectionUpNewkey, insID, 23);
            UIFeatureNew.instance.Add(_JewelNewkey, insID, 22);
            UIFeatureNew.instance.Add(_LVUpNewkey, insID, 28);

            // Runs last because it reads slot, which is only assigned above.
            UpdateEquipmentDetail();
        }

        #region 按键绑定

        public override void OnBtnClose()
        {
            base.OnBtnClose();

            UIHub.instance.CloseUI(insID);
        }

        #endregion

        /// <summary>
        /// Shows the attribute changes first, then redraws the equipment and buttons.
        /// </summary>
        public void UpdateEquipmentByJewelChange()
        {
            UIFeatureCommon.ShowModifiedAttributePairStrings();
            UpdateEquipmentDetail();
        }

        public void UpdateEquipmentDetail()
        {
            // The equipment goes to child item 18 first, and the buttons are then set from the
            // slot's current level state.
            onUpdateSonItem(18, slot.equipment);
            UpdateButtonState();
        }

        private void UpdateJewelSlots()
        {
            // jewelList is reused across calls and jewels refers to that same instance, so
            // clearing first stops jewels from a previous refresh from piling up.
            jewelList.Clear();
            foreach (JewelSlot jewelSlot in slot.JewelSlots)
            {
                if (jewelSlot.jewel != null)
                {
                    jewelList.Add(jewelSlot.jewel);
                }
            }

            jewels = jewelList;
            UpdateExtraAttribute();
            ShowNotJewelTip();
        }

        private void ShowNotJewelTip()
        {
            // Element 17 is shown only when the slot holds no jewel and hidden otherwise.
            if (jewels.Count <= 0)
            {
                onUpdateState(17, UIStateType.Show);
            }
            else
            {
                onUpdateState(17, UIStateType.Hide);
            }
        }

        /// <summary>
        /// Reusable buffers: types and actorStats are filled in step, so index i of both refers to
        /// the same stat type.
        /// </summary>
        private List<Jewel> jewelList = new List<Jewel>();
        private List<ActorStatType> types = new List<ActorStatType>();
        private List<ActorStat> actorStats = new List<ActorStat>();
        private List<string> statStringList = new List<string>();

        private void UpdateExtraAttribute()
        {
            // With no jewels the method returns before list 11 is touched, so that list keeps
            // whatever was last bound.
            if (jewels.Count <= 0)
                return;

            types.Clear();
            actorStats.Clear();
            for (int i = 0; i < slot.JewelSlots.Count; i++)
            {
                Jewel jewel = slot.JewelSlots[i].jewel;
                if (jewel != null)
                {
                    // Stat types are de-duplicated, so the first jewel providing a type supplies
                    // the attribute used for its display name and later jewels with that type add
                    // no new line.
                    foreach (ActorStatType type in jewel.Stats.Stats.Keys)
                    {
                        ActorAttribute actorStat = jewel.Stats.GetStat<ActorAttribute>(type);
                        if (!types.Contains(actorStat.StatType))
                        {
                            types.Add(actorStat.StatType);
                            actorStats.Add(actorStat);
                        }
                    }
                }

            }
            statStringList.Clear();
            for (int i = 0; i < types.Count; i++)
            {
                // The number shown comes from the slot's stats, filtered to base-add modifiers
                // from jewels, not from the single attribute kept in actorStats. For example,
                // display name "Attack" with value 25 gives "Attack + 25".
                float value = slot.Stats.GetModifiedValue(types[i], StatModifierType.StatModifierBaseAdd, StatModifierSource.Jewel);
                statStringList.Add(actorStats[i].DisplayName + " + " + value);
            }

            _jewelExtraAttribute = statStringList;
        }

        private List<Pair<bool, string>> suitEquipList = new List<Pair<bool, string>>();
        private void UpdateSuitEquip()
        {
            int count = 0;

            suitEquipList.Clear();
            // Only when the slot's set counts as equipped is each member of that set listed,
            // flagged true when worn. Otherwise the list stays empty and the panel is hidden.
            if (slot.equipmentSet.Equiped)
            {
                foreach (var equipmentSet in PlayerManager.Instance.player.equipmentSlots.Sets[slot.equipmentSet.Id].Sets)
                {
                    if (equipmentSet.Equiped)
                    {
                        suitEquipList.Add(new Pair<bool, string>(true, equipmentSet.Name));
                        count++;
                    }
                    else
                    {
                        suitEquipList.Add(new Pair<bool, string>(false, equipmentSet.Name));
                    }
                }
            }

            _suitEquip = suitEquipList;

            // count is the number of worn members, so the set panel appears only when at least one
            // member is worn.
            if (count > 0)
            {
                _suitPanel = UIStateType.Show;
            }
            else
            {
                _suitPanel = UIStateType.Hide;
            }
        }

        private void UpdateButtonState()
        {
            lvUpState = UIFeatureChara_Equip.GetEquipLvState(slot);

            // Topest hides both buttons, SectionUp shows only 20 and Up shows only 19. Any other
            // state leaves both buttons as they were.
            if (lvUpState == UIEnum_EquipLvState.Topest)
            {
                onUpdateState(20, UIStateType.Hide);
                onUpdateState(19, UIStateType.Hide);
            }
            else if (lvUpState == UIEnum_EquipLvState.SectionUp)
            {
                onUpdateState(20, UIStateType.Show);
                onUpdateState(19, UIStateType.Hide);
            }
            else if (lvUpState == UIEnum_EquipLvState.Up)
            {
                onUpdateState(20, UIStateType.Hide);
                onUpdateState(19, UIStateType.Show);
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();

            // Removal uses the same keys and element indices that OnStart registered.
            UIFeatureNew.instance.Remove(_ChangeNewKey, insID, 21);
            UIFeatureNew.instance.Remove(_LVSectionUpNewkey, insID, 23);
            UIFeatureNew.instance.Remove(_JewelNewkey, insID, 22);
            UIFeatureNew.instance.Remove(_LVUpNewkey, insID, 28);

            // The tip types 30 and 37 sent here match the prefixes of the section-up and level-up
            // keys, and the arguments are rebuilt from the same part and grage.
            if (UIFeatureTips.getTipsValue(_LVSectionUpNewkey) > 0)
            {
                Protocol_character.TipsRead(30, TipsManager.Instance.getTipsArgStr(part, grage));
            }

            if (UIFeatureTips.getTipsValue(_LVUpNewkey) > 0)
            {
                Protocol_character.TipsRead(37, part.ToString());
            }
        }
    }
}
