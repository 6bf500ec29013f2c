/*
 * Drives a character skill panel and its rune entries by pushing text, visibility, sizes and lists
 * to numbered UI elements through UIBinder calls. UIBinderCharaSkills switches between two skill
 * modes (index 0 uses the PVE bag and slot, 1 the PVP ones), lists three slots, describes the
 * selected slot's equipped skill and, on request, lists the runes tied to that skill. It shares
 * state with other code through the TD.val and TD.obj dictionaries: the current mode, the selected
 * slot per mode, the selected skill and a comma-joined list of tip ids that OnEnd reports as read.
 * UIBinderItemRune binds one rune entry, builds its unlock cost and condition text, and sends
 * equip and unlock requests that depend on the same TD mode and slot values.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using WelriLix.Module.Guide;
using GameSystem;
using GameSystem.ItemSystem;
using GameSystem.SkillSystem;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// Panel binder for the skill screen; OnStart must run first because it fills SlotIndexList,
    /// registers the new-feature markers and seeds the TD slot values that CheckMenu and
    /// UpdateSkillSlotAndSkillDes read with a direct cast.
    /// </summary>
    public class UIBinderCharaSkills : UIBinder
    {
        /// <summary>
        /// Feature-new keys assigned in OnStart; OnEnd removes them with the same instance id and
        /// element numbers, so the Add and Remove calls must stay paired.
        /// </summary>
        private string _PVESkillNewKey = string.Empty;
        private string _PVPSkillNewKey = string.Empty;
        private string _RuneStorageNewKey = string.Empty;

        /// <summary>
        /// Holds 0, 1 and 2 after OnStart and feeds list element 4, one entry per skill slot.
        /// </summary>
        private List<int> SlotIndexList = new List<int>();
        /// <summary>
        /// Rebuilt on every UpdateSkillLst call; cleared only after the bag and skill list are
        /// known to be non-null.
        /// </summary>
        private List<Skill> skilllst = new List<Skill>();
        /// <summary>
        /// Runes from the rune bag whose RelatedSkillId matches SelectedSkill and whose Level is
        /// above 0, rebuilt by UpdateRunes.
        /// </summary>
        private List<Skill> RuneKill = new List<Skill>();

        private bool _ShowRunesFlag = false;
        /// <summary>
        /// Setting this both stores the flag and updates the layout: true shows element 8 and gives
        /// elements 16 and 20 the shorter heights, false hides element 8 and restores the taller
        /// heights.
        /// </summary>
        private bool ShowRunesFlag{
            get
            {
                return this._ShowRunesFlag;
            }
            set
            {
                this._ShowRunesFlag = value;
                if(this._ShowRunesFlag == true)
                {
                    this.onUpdateState(8, UIStateType.Show);
                    this.onUpdateSize(16, new Vector2(720, 325));
                    this.onUpdateSize(20, new Vector2(660, 310));
                }
                else{
                    this.onUpdateState(8, UIStateType.Hide);
                    this.onUpdateSize(16, new Vector2(720, 473));
                    this.onUpdateSize(20, new Vector2(660, 456));
                }
            }
        }

        private string _CheckRune
        {
            set
            {
                this.onUpdateTxt(2, value);
            }
        }
        private string _RunesTxt
        {
            set
            {
                this.onUpdateTxt(3, value);
            }
        }

        private string _RuneDes
        {
            set
            {
                this.onUpdateTxt(5, value);
            }
        }

        private string _NotSetSkill
        {
            set
            {
                this.onUpdateTxt(11, value);
            }
        }
        private string _RebirthDes
        {
            set
            {
                this.onUpdateTxt(12, value);
            }
        }
        
        /// <summary>
        /// Becomes true the first time UpdateSkillLst sees a positive tip value and is never reset
        /// after OnStart, so OnEnd reports the collected tip ids once per panel lifetime.
        /// </summary>
        private bool _HaveCanLevelUpSkill = false;
        /// <summary>
        /// Set by UpdateSkillDes and read by UpdateRunes, UpdateCharaSkillsByServer and OnEnd; null
        /// when the selected slot is locked or empty.
        /// </summary>
        private Skill SelectedSkill = null;

        public UIBinderCharaSkills(int uiPanelType, int instanceID):base(uiPanelType,instanceID){

        }

        /// <summary>
        /// Initialises slots, unlock state, markers, group names and TD keys before selecting the
        /// starting group.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            
            this.onUpdateName (31, DataParserHelper.getMessage (4314));
            UIFeatureUnlock.Add(16, this.insID, 25, 26, -1);
            UIFeatureUnlock.Add(17, this.insID, 27, 28, -1);
           // Three slot indices match the three slot unlock levels read in UpdateSkillDes.
           for (int i = 0; i < 3; i++)
            {
                this.SlotIndexList.Add(i);
            }
            // When the unlock entry is not enabled, element 29 is shown and carries the locked
            // text in element 30.
            SystemUnlockStatus unlock = SystemUnlockManager.GetUnlock ("9");
            this.onUpdateState_ShowOrHide (29, !unlock.enable);
            if(!unlock.enable)
                this.onUpdateTxt (30, unlock.locked_text);


            this._PVESkillNewKey = "1008";
            this._PVPSkillNewKey = "1009";
            this._RuneStorageNewKey = "1013";

            this._HaveCanLevelUpSkill = false;
            // Resets the tip id list that UpdateSkillLst appends to and OnEnd sends, so ids from
            // an earlier panel instance are not reported again.
            TD.obj["CharaSkill_SkillReadNewKey"] = (object)string.Empty;

            UIFeatureNew.instance.Add(this._PVESkillNewKey, this.insID, 17, false);
            UIFeatureNew.instance.Add(this._PVPSkillNewKey, this.insID, 18, false);
            UIFeatureNew.instance.Add(this._RuneStorageNewKey, this.insID, 19, false);
            this.onUpdateGroupNames(1, new List<string>(){  DataParserHelper.getMessage (4208),
                                                                                                                                DataParserHelper.getMessage (4209)});
            this._CheckRune = DataParserHelper.getMessage (4210);
            this._RunesTxt = DataParserHelper.getMessage (4211);

            this.onUpdateTxt(14, DataParserHelper.getMessage (4208));
            this.onUpdateTxt(15, DataParserHelper.getMessage (4209));

            // Both modes start at slot 0; the casts in UpdateSkillSlotAndSkillDes and UpdateRunes
            // depend on these keys existing.
            TD.val["CharaSkill_Current_PVESelectedSkillSlot"] = 0;
            TD.val["CharaSkill_Current_PVPSelectedSkillSlot"] = 0;
            int HaveQuestSelId = 0;
            // A value left under this key chooses the starting group and is removed so it is used
            // only once; otherwise group 0 is selected.
            if(TD.val.ContainsKey("TowerMain_CurrentFloor"))
            {
                HaveQuestSelId = (int)TD.val["TowerMain_CurrentFloor"];
                TD.val.Remove("TowerMain_CurrentFloor");
            }
            this.onUpdateGroupIdx(1, HaveQuestSelId);
        }

        /// <summary>
        /// Closes this panel instance and then tells the guide module the close button was pressed,
        /// keyed by the panel type name.
        /// </summary>
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
            Module_Guide.instance.GoNext(UIPanelType.CharaSkills.ToString(), "Btn_Close");
        }

        /// <summary>
        /// Handles a mode change: refreshes slots and description first, then rebuilds the skill
        /// list.
        /// </summary>
        public void CheckMenu(int index)
        {
            this.UpdateSkillSlotAndSkillDes(index);
            this.UpdateSkillLst();
        }
        
        /// <summary>
        /// Hides the rune section, records the mode in TD, and restores the slot remembered for
        /// that mode; an index other than 0 or 1 falls back to slot 0.
        /// </summary>
        public void UpdateSkillSlotAndSkillDes(int index)
        {
            this.ShowRunesFlag = false;
            TD.val["CharaSkill_CurrentSkillMode"] = index;
            int HaveQuestSelId = 0;
            switch (index)
            {
                case 0:
                    HaveQuestSelId = (int)TD.val["CharaSkill_Current_PVESelectedSkillSlot"];
                    break;
                case 1:
                    HaveQuestSelId = (int)TD.val["CharaSkill_Current_PVPSelectedSkillSlot"];
                    break;
            }

            this.UpdateSkillSlots();

            // Focus and description use the same slot index, e.g. mode 1 with slot 2 focuses entry
            // 2 and calls UpdateSkillDes("1|2").
            this.onUpdateLstFocus (4, HaveQuestSelId);
            this.UpdateSkillDes(index + "|" + HaveQuestSelId);
        }

        public void UpdateSkillSlots()
        {
            this.onUpdateLst(4, this.SlotIndexList);
        }

        /// <summary>
        /// Builds the list in four passes, which sets the display order. First come levelled skills
        /// with a pending current level tip; second, levelled skills with only an upgrade tip; third, levelled
        /// skills with no tip; last, at most one unlearned skill. Normal attacks and NextSkill
        /// entries are always skipped. Returns early, leaving the old list in place, when the bag
        /// or its skill list is null.
        /// </summary>
        public void UpdateSkillLst()
        {
            // Four passes over the same skill list; each one skips normal attacks and NextSkill
            // entries.
            SkillBag skillBag = PlayerManager.Instance.player.SkillMgr.skillBag;

            if (skillBag == null)
                return;

            List<Skill> skills = skillBag.GetSkillsByCurrentRebirth();

            if (skills == null)
                return;

            // Per skill, nextKey is built from the current Level and currentKey from Level + 1,
            // both prefixed with "8_".
            this.skilllst.Clear();
            for (int i = 0; i < skills.Count; i++)
            {
                if (skills[i].SkillType == SkillType.NormalAttck)
                    continue;

                if (skills[i].Level < 1)
                    continue;

                if (skills[i].BaseType == SkillBaseType.NextSkill )
                    continue;

                string UnLockSkillCanStudySkillNewKey_Next = "8_";
                string nextKey = UnLockSkillCanStudySkillNewKey_Next + UIFeatureChara_Skill.GetSkillUnLockConfigId(skills[i].Id, skills[i].Level);

                string UnLockSkillCanStudySkillNewKey_Current = "8_";
                string currentKey = UnLockSkillCanStudySkillNewKey_Current + UIFeatureChara_Skill.GetSkillUnLockConfigId(skills[i].Id, skills[i].Level + 1);

                // Sets the level-up flag from either key; once true, later checks are skipped.
                if(this._HaveCanLevelUpSkill == false)
                    this._HaveCanLevelUpSkill = UIFeatureTips.getTipsValue(currentKey) > 0;

                if(this._HaveCanLevelUpSkill == false)
                    this._HaveCanLevelUpSkill = UIFeatureTips.getTipsValue(nextKey) > 0;


                // Each positive tip appends its config id to the TD list, joined by commas, e.g.
                // "A" plus "B" becomes "A,B", and an empty list becomes just "B".
                if (UIFeatureTips.getTipsValue(nextKey) > 0)
                {
                    string skillKey = (string)TD.obj["CharaSkill_SkillReadNewKey"];
                    if (skillKey != string.Empty)
                    {
                        skillKey = skillKey + "," + UIFeatureChara_Skill.GetSkillUnLockConfigId(skills[i].Id, skills[i].Level);
                    }
                    else skillKey += UIFeatureChara_Skill.GetSkillUnLockConfigId(skills[i].Id, skills[i].Level);

                    TD.obj["CharaSkill_SkillReadNewKey"] = skillKey;
                }
                if (UIFeatureTips.getTipsValue(currentKey) > 0)
                {
                    string skillKey = (string)TD.obj["CharaSkill_SkillReadNewKey"];
                    if (skillKey != string.Empty)
                    {
                        skillKey = skillKey + "," + UIFeatureChara_Skill.GetSkillUnLockConfigId(skills[i].Id, skills[i].Level + 1);
                    }
                    else skillKey += UIFeatureChara_Skill.GetSkillUnLockConfigId(skills[i].Id, skills[i].Level + 1);

                    TD.obj["CharaSkill_SkillReadNewKey"] = skillKey;
                }

                // Only the current level key adds the skill in this pass. A skill with just
                // an upgrade tip is added by the second pass instead, since its current level key
                // is 0 there.
                if (UIFeatureTips.getTipsValue(nextKey) > 0)
                {
                    this.skilllst.Add(skills[i]);
                }
            }

            // Second pass: adds skills with Level above 0 whose nextKey tip is 0 but whose
            // currentKey tip is positive, also appending that config id to the TD list.
            for (int i = 0; i < skills.Count; i++)
            {
                if (skills[i].SkillType == SkillType.NormalAttck)
                    continue;

                if (skills[i].Level <= 0)
                    continue;

                if (skills[i].BaseType == SkillBaseType.NextSkill )
                    continue;

                string UnLockSkillCanStudySkillNewKey_Next = "8_";
                string nextKey = UnLockSkillCanStudySkillNewKey_Next + UIFeatureChara_Skill.GetSkillUnLockConfigId(skills[i].Id, skills[i].Level);

                string UnLockSkillCanStudySkillNewKey_Current = "8_";
                string currentKey = UnLockSkillCanStudySkillNewKey_Current + UIFeatureChara_Skill.GetSkillUnLockConfigId(skills[i].Id, skills[i].Level + 1);

                // The condition requires the current level key to be 0, so skills already added in
                // the first pass are not added again. A skill with both tips is excluded here,
                // since the first pass lists it.
                if ( UIFeatureTips.getTipsValue(nextKey) == 0 && UIFeatureTips.getTipsValue(currentKey) > 0 )           
                {
                    if(this._HaveCanLevelUpSkill == false)
                        this._HaveCanLevelUpSkill = UIFeatureTips.getTipsValue(currentKey) > 0;

                    string skillKey = (string)TD.obj["CharaSkill_SkillReadNewKey"];
                    if (skillKey != string.Empty)
                    {
                        skillKey = skillKey + "," + UIFeatureChara_Skill.GetSkillUnLockConfigId(skills[i].Id, skills[i].Level + 1);
                    }
                    else skillKey += UIFeatureChara_Skill.GetSkillUnLockConfigId(skills[i].Id, skills[i].Level + 1);
                    this.skilllst.Add(skills[i]);
                    TD.obj["CharaSkill_SkillReadNewKey"] = skillKey;
                }
            }

            // Third pass: adds the remaining levelled skills, those with both tip values at 0, so
            // each levelled skill appears in exactly one of the first three passes.
            for (int i = 0; i < skills.Count; i++)
            {
                if (skills[i].SkillType == SkillType.NormalAttck)
                    continue;

                if (skills[i].Level <= 0)
                    continue;

                if (skills[i].BaseType == SkillBaseType.NextSkill )
                    continue;

                string UnLockSkillCanStudySkillNewKey_Next = "8_" + UIFeatureChara_Skill.GetSkillUnLockConfigId(skills[i].Id, skills[i].Level);
                string UnLockSkillCanStudySkillNewKey_Current = "8_" + UIFeatureChara_Skill.GetSkillUnLockConfigId(skills[i].Id, skills[i].Level + 1);
                // Skills with neither tip go here. Together with the second pass this covers every
                // skill with Level > 0, except that a skill with a current level tip is listed by
                // the first pass.
                if (UIFeatureTips.getTipsValue(UnLockSkillCanStudySkillNewKey_Next) == 0 && UIFeatureTips.getTipsValue(UnLockSkillCanStudySkillNewKey_Current) == 0)
                {
                    this.skilllst.Add(skills[i]);
                }
            }

            // Fourth pass adds at most one unlearned skill (Level 0, Id above 1000) and stops at
            // the first one whose level-up conditions include a level objective with CompleteValue
            // above 0.
            int skillId = -1;
            for (int i = 0; i < skills.Count; i++)
            {
                if (skills[i].SkillType == SkillType.NormalAttck)
                    continue;

                if (skills[i].Level != 0)
                    continue;

                if (skills[i].BaseType == SkillBaseType.NextSkill)
                    continue;

                if (skills[i].Id <= 1000)
                    continue;

                // Skills without a level-up condition collection are skipped rather than added.
                ObjectiveCollection obj = SkillManager.Instance.GetSkillLevelupCondition(skills[i].Id);
                if (obj == null)
                    continue;
                
                int TargetLevel =  0;
                bool IsBreak = false;
                for(int j = 0; j < obj.Objectives.Count; ++j)
                {
                    if(obj.Objectives[j].ConditionEnum == ENUM_CONDITION.ENUM_CONDITION_LEVEL && obj.Objectives[j].CompleteValue > TargetLevel)
                    {
                        skillId = i;
                        this.skilllst.Add(skills[skillId]);
                        IsBreak = true;
                        break;
                    }
                }
                if(IsBreak)
                {
                    break;
                }           
            }

                // The finished list is pushed to list element 9 in pass order.
                this.onUpdateLst(9, this.skilllst);
        }

        /// <summary>
        /// Con has the form "group|slot", e.g. "0|1" means mode 0 and the second slot; a string
        /// without a '|' or with non-numeric parts throws from Split indexing or int.Parse.
        /// </summary>
        public void UpdateSkillDes(string Con)
        {
            int groupIdx = int.Parse(Con.Split('|')[0]);
            int index = int.Parse(Con.Split('|')[1]);

            // Exactly one of the markers 22, 23 or 24 is shown; any slot index other than 0 or 1
            // shows 24.
            this.onUpdateState (22, UIStateType.Hide);
            this.onUpdateState (23, UIStateType.Hide);
            this.onUpdateState (24, UIStateType.Hide);

            if (index == 0)
            {
                this.onUpdateState (22, UIStateType.Show);
            }
            else if(index == 1)
            {
                this.onUpdateState (23, UIStateType.Show);
            }
            else{
                this.onUpdateState (24, UIStateType.Show);
            }


            // type 0 means the slot is beyond the bag's SkillMax, 1 means it is open but empty, 2
            // means a skill is equipped; bag slots are numbered from 1, so slot index 1 queries
            // slot 2.
            int type = 0;
            if (groupIdx == 0)
            {
                SkillCollection skillpveBag = PlayerManager.Instance.player.SkillMgr.GetSkillBag(SkillCollectionType.PVESkillBag);
                // Example: SkillMax 2 and index 2 gives 2 >= 3 false, so the third slot counts as
                // locked.
                if (skillpveBag != null && skillpveBag.SkillMax >= index + 1)
                {
                    this.SelectedSkill = PlayerManager.Instance.player.SkillMgr.GetEquipedSkill(SkillCollectionType.PVESkillBag, index + 1);
                    if(this.SelectedSkill != null)
                    {
                        type = 2;
                    }
                    else{
                        type = 1;
                    }
                }
                else
                {
                    this.SelectedSkill = null;
                    type = 0;
                }
            }
            else
            {
                SkillCollection skillpveBag = PlayerManager.Instance.player.SkillMgr.GetSkillBag(SkillCollectionType.PVPSkillBag);
                if (skillpveBag.SkillMax >= index + 1)
                {
                    this.SelectedSkill = PlayerManager.Instance.player.SkillMgr.GetEquipedSkill(SkillCollectionType.PVPSkillBag, index + 1);
                    if(this.SelectedSkill != null)
                    {
                        type = 2;
                    }
                    else{
                        type = 1;
                    }
                }
                else
                {
                    this.SelectedSkill = null;
                    type = 0;
                }
            }

            // Locked slot: shows element 11 with the message whose "%num%" is replaced by that
            // slot's unlock level from the slot unlock settings.
            if (type == 0)
            {
                this.onUpdateState(6, UIStateType.Hide);
                this.onUpdateState(11 ,UIStateType.Show);
                this.onUpdateState(7, UIStateType.Hide);
                this.onUpdateState(8, UIStateType.Hide);
                this.onUpdateState(21, UIStateType.Hide);

                string unLockLevelMsg = DataParserHelper.getMessage(4238);

                if (index == 0)
                {
                    string str = PrototypeStorage.Instance.s_skill_slot_unlock_setting.skill_slot_1_unlock_level.ToString();
                    this._NotSetSkill = unLockLevelMsg.Replace("%num%", str);
                }
                else if(index == 1)
                {
                    string str = PrototypeStorage.Instance.s_skill_slot_unlock_setting.skill_slot_2_unlock_level.ToString();
                    this._NotSetSkill = unLockLevelMsg.Replace("%num%", str);
                }
                else{
                    string str = PrototypeStorage.Instance.s_skill_slot_unlock_setting.skill_slot_3_unlock_level.ToString();
                    this._NotSetSkill = unLockLevelMsg.Replace("%num%", str);
                }

            }
            else if (type == 1)
            {
                // Open but empty slot: shows the not-set message in element 11 and hides the skill
                // detail elements.
                this.onUpdateState(6, UIStateType.Hide);
                this.onUpdateState(11 ,UIStateType.Show);
                this.onUpdateState(7, UIStateType.Hide);
                this.onUpdateState(21, UIStateType.Hide);

                this._NotSetSkill = DataParserHelper.getMessage (4239);
            }
            else if(type == 2)
            {
                // Equipped slot: shows the detail elements and passes the skill to sub-item 6 for
                // display.
                this.onUpdateState(6, UIStateType.Show);
                this.onUpdateState(11 ,UIStateType.Hide);
                this.onUpdateState(7, UIStateType.Show);
                this.onUpdateState(21, UIStateType.Show);

                this.onUpdateSonItem(6, this.SelectedSkill);
            }

            // Published in TD so other code can read the selected skill; this is null for types 0
            // and 1.
            TD.obj["CharaSkill_Current_SelectedSkill"] = this.SelectedSkill;
        }

        /// <summary>
        /// Refreshes the whole panel for the mode stored in TD; the key must already exist because
        /// the value is cast directly.
        /// </summary>
        public void UpdateCharaSkillsByGame()
        {
            int HaveQuestSelId = (int)TD.val["CharaSkill_CurrentSkillMode"];	
            this.CheckMenu(HaveQuestSelId);
        }
        
        /// <summary>
        /// Does nothing on a non-zero error code; otherwise refreshes slots and description for the
        /// stored mode.
        /// </summary>
        public void UpdateCharaSkillsByServerLearnSkill(int errcode)
        {
            if (errcode != 0)
                return;
            int HaveQuestSelId = (int)TD.val["CharaSkill_CurrentSkillMode"];	
            this.UpdateSkillSlotAndSkillDes(HaveQuestSelId);
            //面板提示：XXX升级为X级
            if (TD.obj.ContainsKey("CharaSkill_LearnSkill_Skill"))
            {
                // The learned skill is taken from TD and removed so the level message is shown
                // once; "%num%" becomes the skill's Level at this point.
                Skill HaveQuestSkill = (Skill)TD.obj["CharaSkill_LearnSkill_Skill"];
                TD.obj.Remove("CharaSkill_LearnSkill_Skill");

                string message = DataParserHelper.getMessage (4240);
                message = message.Replace("%num%", HaveQuestSkill.Level.ToString());

                UIHudText_ValsChangeTip.instance.Show(HaveQuestSkill.Name + message, 400);
            }
        }
        /// <summary>
        /// Calls the learn-skill refresh first so SelectedSkill reflects the updated slot before
        /// the equip message uses its name.
        /// </summary>
        public void UpdateCharaSkillsByServer(int errcode)
        {
            if (errcode != 0)
                return;

            this.UpdateCharaSkillsByServerLearnSkill(errcode);
            if (this.SelectedSkill != null)
            {
                //面板提示：XXX装备完成
                string message = DataParserHelper.getMessage (10017);
                message = message.Replace("%name%", this.SelectedSkill.Name);
                UIHudText_ValsChangeTip.instance.Show(message, 400);
            }
        }

        /// <summary>
        /// Hides the rune section before describing, so the rune list never shows runes of the
        /// previously selected slot.
        /// </summary>
        public void UpdateSkillDesAndSkillLst(string Con)
        {
            this.ShowRunesFlag = false;
            UpdateSkillDes(Con);
        }

        /// <summary>
        ///  符文
        /// </summary>
        public void ShowSelectedSkillRunes()
        {
            // Toggles the rune section; the rune list is rebuilt only when it becomes visible, and
            // hiding leaves RuneKill unchanged.
            this.ShowRunesFlag = !this.ShowRunesFlag;
            if(this.ShowRunesFlag)
            {
                this.UpdateRunes();
            }
        }

        /// <summary>
        /// Runes are only listed when RebirthLevel is above 0; otherwise element 12 shows the
        /// rebirth message and the rune text is cleared.
        /// </summary>
        public void UpdateRunes()
        {
            int rebirthLevel = PlayerManager.Instance.player.RebirthLevel;
            if(rebirthLevel > 0)
            {
                // When SelectedSkill is null no rune matches, so the empty-list branch runs.
                this.RuneKill.Clear();
                SkillCollection skillcollection = PlayerManager.Instance.player.SkillMgr.GetSkillBag(SkillCollectionType.SkillRuneBag);

                if(skillcollection != null)
                {
                    foreach(Skill skill in skillcollection.Skills)
                    {
                        if(this.SelectedSkill != null && skill.RelatedSkillId == this.SelectedSkill.Id && skill.Level > 0)
                        {
                            this.RuneKill.Add(skill);
                        }
                    }
                }

                // With matching runes element 13 is shown, without them element 12 with a message
                // replaces it.
                if(this.RuneKill.Count > 0)
                {
                    this.onUpdateState(13, UIStateType.Show);
                    this.onUpdateState(12, UIStateType.Hide);
                }
                else{
                    this.onUpdateState(13, UIStateType.Hide);
                    this.onUpdateState(12, UIStateType.Show);
                    this._RebirthDes = DataParserHelper.getMessage (4241);
                }

                this.onUpdateLst(10, this.RuneKill);

                // The description and focus come from the rune equipped in the current mode's
                // selected slot, queried as slot + 1.
                if(this.RuneKill.Count == 0)
                {
                    this._RuneDes = string.Empty;
                }
                else if((int)TD.val["CharaSkill_CurrentSkillMode"] == 0)
                {
                    // The list focus moves to the position in RuneKill whose Id equals the
                    // equipped rune's Id; if none matches, the description is set but the focus is
                    // left unchanged.
                    SkillRune skillRune = PlayerManager.Instance.player.SkillMgr.skillBagPVE.GetEquipedRune((int)TD.val["CharaSkill_Current_PVESelectedSkillSlot"] + 1);
                    if(skillRune != null)
                    {
                        this._RuneDes = skillRune.Description;
                        int i = 0;
                        foreach(Skill skill in this.RuneKill)
                        {
                            if(skill.Id == skillRune.Id)
                            {
                                this.onUpdateLstFocus(10, i);
                                break;
                            }
                            i++;
                        }
                    }
                    else
                    {
                        this._RuneDes = string.Empty;
                    }
                }
                else
                {
                    SkillRune skillRune = PlayerManager.Instance.player.SkillMgr.skillBagPVP.GetEquipedRune((int)TD.val["CharaSkill_Current_PVPSelectedSkillSlot"] + 1);
                    if(skillRune != null)
                    {
                        this._RuneDes = skillRune.Description;
                        int i = 0;
                        foreach(Skill skill in this.RuneKill)
                        {
                            if(skill.Id == skillRune.Id)
                            {
                                this.onUpdateLstFocus(10, i);
                                break;
                            }
                            i++;
                        }
                    }
                    else
                    {
                        this._RuneDes = string.Empty;
                    }
                }
            }
            else
            {
                this.onUpdateState(13, UIStateType.Hide);
                this.onUpdateState(12, UIStateType.Show);
                this._RebirthDes = DataParserHelper.getMessage (4242);
                this._RuneDes = string.Empty;
            }
        }

        /// <summary>
        /// Rebuilds description and runes after a rune response; a non-zero error leaves the panel
        /// as is.
        /// </summary>
        public void UpdateSkillDesByRune(int error)
        {
            if (error != 0)
                return;

            int type = (int)TD.val["CharaSkill_CurrentSkillMode"];
            int index = 0;
            switch (type)
            {
                case 0:
                    index = (int)TD.val["CharaSkill_Current_PVESelectedSkillSlot"];
                    break;
                case 1:
                    index = (int)TD.val["CharaSkill_Current_PVPSelectedSkillSlot"];
                    break;
            }
            // UpdateSkillDes runs first because UpdateRunes filters by the SelectedSkill it sets.
            this.UpdateSkillDes(type + "|" + index);
            this.UpdateRunes();
        }

        /// <summary>
        /// Opens the rune panel only after rebirth; a positive tip value under "61" is reported as
        /// read before loading it.
        /// </summary>
        public void ShowSkillRunes()
        {
            int rebirthLevel = PlayerManager.Instance.player.RebirthLevel;
            if(rebirthLevel > 0)
            {
                if(UIFeatureTips.getTipsValue("61") > 0)
                {
                    Protocol_character.TipsRead(61, string.Empty);
                }
                UIHub.instance.LoadUI (UIPanelType.SkillRune);
            }
            else
            {
                // Before rebirth, a notify dialog with a single confirm button is shown instead of
                // the panel.
                UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage (4242), new Dictionary<UIEnum_CheckDlgBtnType, string>(){{UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage (4015)}});
            }
        }

        /// <summary>
        /// Removes the three feature-new markers added in OnStart, then, if any level-up tip was
        /// seen, sends the collected id list and deletes the TD key.
        /// </summary>
        public override void OnEnd()
        {
            this.SelectedSkill = null;
            base.OnEnd();
            UIFeatureNew.instance.Remove(this._PVESkillNewKey, this.insID, 17, false);
            UIFeatureNew.instance.Remove(this._PVPSkillNewKey, this.insID, 18, false);
            UIFeatureNew.instance.Remove(this._RuneStorageNewKey, this.insID, 19, false);
            if(this._HaveCanLevelUpSkill == true)
            {
                string skillKey = (string)TD.obj["CharaSkill_SkillReadNewKey"];
                Protocol_character.TipsRead(8, skillKey);
                TD.obj.Remove("CharaSkill_SkillReadNewKey");
            }


        }
    }

    /// <summary>
    /// Binder for one rune entry; UpdateRune fills it, and its equip and unlock actions read the
    /// mode and slot state kept in TD by the skill panel.
    /// </summary>
    public  class UIBinderItemRune : UIBinder{
        private string _UnLockRuneNewKey = string.Empty;
        private string _UnLockOldRuneNewKey = string.Empty;

        private string _Icon
        {
            set
            {
                this.onUpdateImg(1, value);
            }
        }
        
        private string _Name
        {
            set
            {
                this.onUpdateTxt(2, value);
            }
        }
        
        private string _Des
        {
            set
            {
                this.onUpdateTxt(3, value);
            }
        }
        
        /// <summary>
        /// Backing field so the cost and condition text can be appended step by step; every set
        /// also pushes the whole string to element 4.
        /// </summary>
        private string _UnLockDes = null;
        private string UnLockDes
        {
            get
            {
                return this._UnLockDes;
            }
            set
            {
                this._UnLockDes = value;
                this.onUpdateTxt(4, value);
            }
        }

        private string _UnLockDesTitle
        {
            set
            {
                this.onUpdateTxt(9, value);
            }
        }

        /// <summary>
        /// The setter shows element 5 and hides 7 when locked, and does the reverse when unlocked.
        /// </summary>
        private bool IsLocked = false;
        private bool _IsLocked
        {
            get
            {
                return this.IsLocked;
            }
            set
            {
                this.IsLocked = value;
                if(this.IsLocked == true)
                {
                    this.onUpdateState(5, UIStateType.Show);
                    this.onUpdateState(7, UIStateType.Hide);
                }
                else{
                    this.onUpdateState(5, UIStateType.Hide);
                    this.onUpdateState(7, UIStateType.Show);
                }
            }
        }
        /// <summary>
        /// The rune currently bound; UpdateRuneLockStatus and the equip and unlock methods
        /// dereference it without a null check.
        /// </summary>
        private Skill _Rune = null;

        public UIBinderItemRune(int uiPanelType, int instanceID):base(uiPanelType,instanceID){

        }

        /// <summary>
        /// Sets fixed labels, then binds the rune passed in info.
        /// </summary>
        public override void OnStart(object info)
        {
            base.OnStart(info);

            this.onUpdateTxt(8, DataParserHelper.getMessage (4452));
            this.onUpdateName (5, DataParserHelper.getMessage (4727));
            Skill skill = info as Skill;

            // Runs only when this binder already holds a rune from an earlier start: marks that
            // rune's tip read if positive and removes its marker before UpdateRune replaces _Rune.
            if(TD.val.ContainsKey("SkillRune_SelectedSkillId") && this._Rune != null)
            {
                this._UnLockOldRuneNewKey = "11_" + this._Rune.RelatedSkillId.ToString() + "_" + this._Rune.Id.ToString();
                if(UIFeatureTips.getTipsValue(this._UnLockOldRuneNewKey) > 0)
                {
                    Protocol_character.TipsRead(11, GameSystem.TipsManager.Instance.getTipsArgStr(this._Rune.RelatedSkillId, this._Rune.Id));                    
                }
                UIFeatureNew.instance.Remove(this._UnLockOldRuneNewKey, this.insID, 6, false);

            }

            this.UpdateRune(skill);
        }

        /// <summary>
        /// Name, icon and description are always updated; the lock state, marker and cost text need
        /// SelectedSkillId in TD and are skipped without it.
        /// </summary>
        public void UpdateRune(Skill rune)
        {
            this._Rune = rune;
            this._Name = this._Rune.Name;
            this._Icon = this._Rune.IconName;
            this._Des = this._Rune.Description;


            if(!TD.val.ContainsKey("SkillRune_SelectedSkillId"))
                return;

            int skillId = (int)TD.val["SkillRune_SelectedSkillId"];
            // Marker key joins skill and rune ids, e.g. skill 5 and rune 7 give "11_5_7"; OnEnd
            // removes this key.
            this._UnLockRuneNewKey = "11_" + skillId.ToString() + "_" + this._Rune.Id.ToString();
            UIFeatureNew.instance.Add(this._UnLockRuneNewKey, this.insID, 6, false);


            // A rune with Level above 0 counts as unlocked.
            if(this._Rune.Level > 0)
            {
                this._IsLocked = false;
            }
            else{
                this._IsLocked = true;
            }

            this._UnLockDesTitle = DataParserHelper.getMessage (4453);
            this.UnLockDes = string.Empty;
            // Each cost adds an indented line "name, separator message, amount". Every cost also
            // sets element 5 to Enable or Disable by comparing the first inventory stack with the
            // amount, so the last cost with a known item decides the final state.
            CostCollection runeCostCollection = SkillManager.Instance.GetRuneUnlockCost(this._Rune.Id);
            for(int i = 0; i < runeCostCollection.Costs.Count; ++i)
            {
                int itemid = runeCostCollection.Costs[i].CostId;
                Item item = ItemManager.Instance.CreateItem(itemid);
                if(item != null)
                {
                    this.UnLockDes = this.UnLockDes + "    " + item.Name + DataParserHelper.getMessage (4357) + runeCostCollection.Costs[i].Value + "\n";
                    
                    List<Item> haveItemLst = InventoryManager.Instance.GetItemById(runeCostCollection.Costs[i].CostId);
                    if(haveItemLst.Count > 0)
                    {
                        if(haveItemLst[0].Stack >= runeCostCollection.Costs[i].Value)
                        {
                            onUpdateState(5 , UIStateType.Enable);
                        }
                        else
                        {
                            onUpdateState(5 , UIStateType.Disable);
                        }
                    }
                    else
                    {
                        onUpdateState(5 , UIStateType.Disable);
                    }
                }
            }

            // Conditions are joined with newlines and no trailing one: with three conditions the
            // first two end in "\n" and the third is appended bare; with none nothing is added.
            for (int i = 0; i < this._Rune.SkillConditions.Count - 1; i++)
            {
                this.UnLockDes = this.UnLockDes + this._Rune.SkillConditions[i].Description + "\n";
            }
            if (this._Rune.SkillConditions.Count > 0)
            {
                this.UnLockDes += this._Rune.SkillConditions[this._Rune.SkillConditions.Count - 1].Description;
            }
        }

        /// <summary>
        /// Rebinds the current rune so the lock state and costs reflect the latest inventory and
        /// level.
        /// </summary>
        public void UpdateRuneLockStatus()
        {
            this.UpdateRune(this._Rune);
        }
        
        /// <summary>
        /// Maps mode and selected slot to the id stored under the first, second or third skill key
        /// for that mode, then requests the rune be added with flag 0 for mode 0 and 1 otherwise;
        /// slots other than 0 and 1 use the third key.
        /// </summary>
        public void SelectRune()
        {
            int skillbagInfo = 0;
            if ((int)TD.val["CharaSkill_CurrentSkillMode"] == 0)
            {
                if ((int)TD.val["CharaSkill_Current_PVESelectedSkillSlot"] == 0)
                {
                    skillbagInfo = (int)TD.val["CharaSkill_PVEFirstSkill"];
                }
                else if ((int)TD.val["CharaSkill_Current_PVESelectedSkillSlot"] == 1)
                {
                    skillbagInfo = (int)TD.val["CharaSkill_PVESecondSkill"];
                }
                else
                {
                    skillbagInfo = (int)TD.val["CharaSkill_PVEThirdSkill"];
                }
                Protocol_character.SkillAddRune(skillbagInfo, this._Rune.Id, 0);
            }
            else
            {
                if ((int)TD.val["CharaSkill_Current_PVPSelectedSkillSlot"] == 0)
                {
                    skillbagInfo = (int)TD.val["CharaSkill_PVPFirstSkill"];
                }
                else if ((int)TD.val["CharaSkill_Current_PVPSelectedSkillSlot"] == 1)
                {
                    skillbagInfo = (int)TD.val["CharaSkill_PVPSecondSkill"];
                }
                else
                {
                    skillbagInfo = (int)TD.val["CharaSkill_PVPThirdSkill"];
                }
                Protocol_character.SkillAddRune(skillbagInfo, this._Rune.Id, 1);
            }
        }
        
        /// <summary>
        /// The rune is stored in TD before the unlock request so the response handling can read
        /// which rune was unlocked.
        /// </summary>
        public void UnLockRune()
        {
            TD.obj["CharaSkill_UnLockRune_SkillRune"] = this._Rune;
            Protocol_character.UnlockRune(this._Rune.Id);
        }

        /// <summary>
        /// Finds the refreshed copy of this rune in the rune bag by related skill and rune id and
        /// rebinds it; if none matches, the entry keeps its old data.
        /// </summary>
        public void UpdateRuneByUnLock()
        {
            int skillId = (int)TD.val["SkillRune_SelectedSkillId"];
            foreach (Skill rune in PlayerManager.Instance.player.SkillMgr.GetSkillBag(SkillCollectionType.SkillRuneBag).Skills)
            {
                if (rune.RelatedSkillId == skillId && rune.Id == this._Rune.Id)
                {
                    this.UpdateRune(rune);
                    break;
                }
            }
        }
        
        /// <summary>
        /// Mirrors UpdateRune: when a skill id is selected, removes this entry's marker and reports
        /// its tip as read if still positive.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            if(TD.val.ContainsKey("SkillRune_SelectedSkillId"))
            {
                UIFeatureNew.instance.Remove(this._UnLockRuneNewKey, this.insID, 6, false);
                if(UIFeatureTips.getTipsValue(this._UnLockRuneNewKey) > 0)
                {
                    int skillId = (int)TD.val["SkillRune_SelectedSkillId"];
                    Protocol_character.TipsRead(11, GameSystem.TipsManager.Instance.getTipsArgStr(skillId, this._Rune.Id));
                }
                
            }
            
        }

    }
}
