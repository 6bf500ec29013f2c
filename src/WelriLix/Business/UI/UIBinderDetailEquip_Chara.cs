/*
 * Drives the detail panel for one equipment slot of the local player, chosen by the slot type
 * stored in TD.val under "EquipmentDetail_slotType". OnStart resolves that slot into the static
 * field slot, builds four red-dot keys from the slot type and the next grade, and registers them
 * with UIFeatureNew. It then draws the equipment sub-item and the strengthen buttons. OnEnd
 * removes the same four keys and reports the section-up and level-up tips as read when they are
 * pending. The jewel and set helpers rebuild reused lists from slot each time they run.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Util;
namespace WelriLix.Business.UI
{
    public class UIBinderDetailEquip_Chara : UIBinder
    {
        public UIBinderDetailEquip_Chara(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }
        /// <summary>
        /// These keys stay empty until OnStart builds them; OnEnd passes whatever they hold to
        /// Remove and the tips checks.
        /// </summary>
        private string _ChangeNewKey = string.Empty;
        private string _LVSectionUpNewkey = string.Empty;
        private string _JewelNewkey = string.Empty;
        private string _LVUpNewkey = string.Empty;
        /// <summary>
        /// Being static, this field is shared by every instance of the class. Each OnStart
        /// overwrites it, so a second detail panel replaces the slot the first one reads.
        /// </summary>
        public static EquipmentSlot slot;
        private string _equipIcon { set { onUpdateImg(UIImageType.Image_Icon, value); } }
        private ItemQualityType _Quality;
        /// <summary>
        /// Storing a quality also swaps the quality frame image through GetQualityImg.
        /// </summary>
        private ItemQualityType _equipQuality { get { return _Quality; } set { _Quality = value; onUpdateImg(UIImageType.Image_Quality, UIFeatureCommon.GetQualityImg(_Quality)); } }
        private string _equipName { set { onUpdateTxt(UITextType.Label_Name, value); } }
        private string _initScore { set { onUpdateTxt(UITextType.Label_Bottom, value); } }
        private string _equipSlotName { set { onUpdateTxt(UITextType.Label_SlotName, value); } }
        private string _strengthenScore { set { onUpdateTxt(UITextType.Label_Top, value); } }
        private string _equipLevel { set { onUpdateTxt(UITextType.Label_Level, value); } }  //100/10
        private string _equipMainAttribute { set { onUpdateTxt(UITextType.Label_BasicAttribute, value); } }
        private List<string> _extraAttribute { set { onUpdateLst(UIItemType.UIItemType_Item_DetailEquipExtraProp, value); } }

        List<Jewel> _jewels;
        private List<Jewel> jewels
        {
            get { return _jewels; }
            set
            {
                _jewels = value;
                onUpdateLst(UIItemType.UIItemType_InDetailJewel, value);
            }
        }
        private List<string> _jewelExtraAttribute { set { onUpdateLst(UIItemType.UIItemType_Item_DetailEquipJewelProp, value); } }

        private List<Pair<bool, string>> _suitEquip { set { onUpdateLst(UIItemType.UIItemType_InfoEquipSend, value); } }
        private List<string> _suitAttribute { set { onUpdateLst(UIItemType.UIItemType_InfoEquipExtraSend, value); } }
        private UIStateType _suitPanel { set { onUpdateState(UIStateGroupType.UIStateType_PanelShow, value); } }

        /// <summary>
        /// Scratch collections kept across refreshes and cleared before each use; the jewels field
        /// is assigned this same jewelList instance.
        /// </summary>
        List<Jewel> jewelList = new List<Jewel>();
        List<GameSystem.ActorStatType> types = new List<GameSystem.ActorStatType>();
        List<GameSystem.ActorStat> actorStats = new List<GameSystem.ActorStat>();
        List<string> statStringList = new List<string>();
        List<Pair<bool, string>> suitEquipList = new List<Pair<bool, string>>();

        /// <summary>
        /// part is the slot type as an int; grage is the slot's Grade plus one, so Grade 2 gives 3.
        /// </summary>
        private int part;
        private int grage;
        public override void OnStart()
        {
            base.OnStart();
            onUpdateName(UIStateGroupType.UIStateType_CheckBtnNames, DataParserHelper.getMessage(4836));    //替换
            onUpdateName(UIStateGroupType.UIStateType_Button_Strengthen, DataParserHelper.getMessage(4838));      //强化
            onUpdateName(UIStateGroupType.UIStateType_Button_StrengthenUp, DataParserHelper.getMessage(4835));
            onUpdateName(UIStateGroupType.UIStateType_UnlockOrTaskLable, DataParserHelper.getMessage(4837));     //配装套装
            UIFeatureUnlock.Add(UI_UNLOCK.EQUIP_JEWEL, insID, UIStateGroupType.UIStateType_Button_Replace, UIStateGroupType.UIStateType_Button_ReplaceName);
            UIFeatureUnlock.Add(UI_UNLOCK.STRENGTHEN1, insID, UIStateGroupType.UIStateType_Button_Strengthen, UIStateGroupType.UIStateType_Button_StrengthenName);


            // The key is read but not removed here, so it stays in TD.val after this panel opens.
            EquipmentSlotType type = (EquipmentSlotType)TD.val["EquipmentDetail_slotType"];
            slot = PlayerManager.Instance.player.equipmentSlots.Slots[type];
            part = (int)type;
            grage = slot.Grade + 1;

            // Example: slot type 3 with Grade 1 gives part 3 and grage 2. The keys become
            // "30_3_2", "1034_3", "1036_3" and "37_3".
            _LVSectionUpNewkey = "30_" + part.ToString() + "_" + grage.ToString();
            _ChangeNewKey = "1034_" + ((int)type).ToString();
            _JewelNewkey = "1036_" + ((int)type).ToString();
            _LVUpNewkey = "37_" + part.ToString();

            UIFeatureNew.instance.Add(_ChangeNewKey, insID, UIStateGroupType.UIStateType_Remind_ChangeEquip, false);
            UIFeatureNew.instance.Add(_LVSectionUpNewkey, insID, UIStateGroupType.UIStateType_Remind_SectionUp, false);
            UIFeatureNew.instance.Add(_JewelNewkey, insID, UIStateGroupType.UIStateType_Remind_JewelChange, false);
            UIFeatureNew.instance.Add(_LVUpNewkey, insID, UIStateGroupType.UIStateType_Remind_LvUp, false);

            UpdateEquipmentDetail();
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        /// <summary>
        /// Shows the modified-attribute strings before redrawing, so a jewel change shows its stat
        /// difference and then refreshes the detail.
        /// </summary>
        public void UpdateEquipmentByJewelChange()
        {
            UIFeatureCommon.ShowModifiedAttributePairStrings();
            UpdateEquipmentDetail();
        }

        /// <summary>
        /// Redraws the equipment sub-item from slot.equipment and re-evaluates the strengthen
        /// buttons; jewel and set lists are not refreshed here.
        /// </summary>
        public void UpdateEquipmentDetail()
        {
            //基本属性
            onUpdateSonItem(UIItemType.UIItemType_InfoEquip, slot.equipment);
            UpdateButtonState();
        }

        /// <summary>
        /// Collects only filled jewel sockets, in socket order. The stat list and the no-jewel
        /// notice both read jewels, so this assignment must come before them.
        /// </summary>
        void UpdateJewelSlots()
        {
            jewelList.Clear();
            foreach (var jewelSlot in slot.JewelSlots)
            {
                if (jewelSlot.jewel != null)
                    jewelList.Add(jewelSlot.jewel);
            }
            jewels = jewelList;
            UpdateExtraAttribute();
            ShowNotJewelTip();
        }

        private void ShowNotJewelTip()
        {
            if (jewels.Count <= 0)
                onUpdateState(UIStateGroupType.UIStateType_NoJewelPanel, UIStateType.Show);
            else
                onUpdateState(UIStateGroupType.UIStateType_NoJewelPanel, UIStateType.Hide);
        }

        /// <summary>
        /// With no jewels it returns early, leaving the previous stat list shown. Otherwise it
        /// keeps the first ActorAttribute seen for each stat type across all sockets. For each type
        /// it then asks the slot for the jewel-sourced base-add value, so two jewels that both
        /// carry one stat type give a single line.
        /// </summary>
        private void UpdateExtraAttribute()
        {
            if (jewels.Count <= 0)
                return;
            types.Clear();
            actorStats.Clear();
            for (int i = 0; i < slot.JewelSlots.Count; i++)
            {
                Jewel jewel = slot.JewelSlots[i].jewel;
                if (jewel != null)
                {
                    foreach (var key in jewel.Stats.Stats.Keys)
                    {
                        ActorAttribute ac = jewel.Stats.GetStat<ActorAttribute>(key);
                        if (!types.Contains(ac.StatType))
                        {
                            types.Add(ac.StatType);//类型
                            actorStats.Add(ac);
                        }
                    }
                }
            }

            statStringList.Clear();
            // types and actorStats are filled together, so index i of one matches index i of the
            // other.
            for (int i = 0; i < types.Count; i++)
            {
                float value = slot.Stats.GetModifiedValue(types[i], StatModifierType.StatModifierBaseAdd, StatModifierSource.Jewel);
                statStringList.Add(actorStats[i].DisplayName + " + " + value);
            }
            _jewelExtraAttribute = statStringList;
        }

        /// <summary>
        /// Only when the slot's own set entry is equipped does it list every piece of that set,
        /// each with its equipped flag. The set panel is shown when at least one piece is equipped;
        /// otherwise an empty list is sent and the panel is hidden.
        /// </summary>
        private void UpdateSuitEquip()
        {
            int count = 0;
            suitEquipList.Clear();
            if (slot.equipmentSet.Equiped)
            {
                foreach (var item in PlayerManager.Instance.player.equipmentSlots.Sets[slot.equipmentSet.Id].Sets)
                {
                    if (item.Equiped)
                    {
                        suitEquipList.Add(new Pair<bool, string>(true, item.Name));
                        count++;
                    }
                    else
                    {
                        suitEquipList.Add(new Pair<bool, string>(false, item.Name));
                    }
                }
            }
            _suitEquip = suitEquipList;
            if (count > 0)
                _suitPanel = UIStateType.Show;
            else
                _suitPanel = UIStateType.Hide;
        }

        UIEnum_EquipLvState lvUpState;
        /// <summary>
        /// Topest hides both strengthen buttons, SectionUp shows only Strengthen, and Up shows only
        /// StrengthenUp. Any other state leaves both buttons as they were.
        /// </summary>
        private void UpdateButtonState()
        {
            lvUpState = UIFeatureChara_Equip.GetEquipLvState(slot);
            if (lvUpState == UIEnum_EquipLvState.Topest)
            {
                onUpdateState(UIStateGroupType.UIStateType_Button_Strengthen, UIStateType.Hide);
                onUpdateState(UIStateGroupType.UIStateType_Button_StrengthenUp, UIStateType.Hide);
            }
            else if (lvUpState == UIEnum_EquipLvState.SectionUp)
            {
                onUpdateState(UIStateGroupType.UIStateType_Button_Strengthen, UIStateType.Show);
                onUpdateState(UIStateGroupType.UIStateType_Button_StrengthenUp, UIStateType.Hide);
            }
            else if (lvUpState == UIEnum_EquipLvState.Up)
            {
                onUpdateState(UIStateGroupType.UIStateType_Button_Strengthen, UIStateType.Hide);
                onUpdateState(UIStateGroupType.UIStateType_Button_StrengthenUp, UIStateType.Show);
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();

            UIFeatureNew.instance.Remove(_ChangeNewKey, insID, UIStateGroupType.UIStateType_Remind_ChangeEquip, false);
            UIFeatureNew.instance.Remove(_LVSectionUpNewkey, insID, UIStateGroupType.UIStateType_Remind_SectionUp, false);
            UIFeatureNew.instance.Remove(_JewelNewkey, insID, UIStateGroupType.UIStateType_Remind_JewelChange, false);
            UIFeatureNew.instance.Remove(_LVUpNewkey, insID, UIStateGroupType.UIStateType_Remind_LvUp, false);

            // Each tip is sent only when pending (value above 0). The section-up tip uses type 30
            // and an argument built from part and grage; the level-up tip uses type 37 and part.
            if (UIFeatureTips.getTipsValue(_LVSectionUpNewkey) > 0)
                Protocol_character.TipsRead(30, TipsManager.Instance.getTipsArgStr(part, grage));
            if (UIFeatureTips.getTipsValue(_LVUpNewkey) > 0)
                Protocol_character.TipsRead(37, part.ToString());

        }

    }
}
