/*
 * Shows one pet adventure mission as a list item. OnStart branches on started: a running mission
 * shows pet and monster heads, remaining time and the final award list, while an unstarted one
 * shows duration, base experience, a monster layout and the best possible awards. OnUpdate keeps
 * the remaining time ticking until the mission finishes, moving missionStatus from 1 to 2. The
 * button handlers pass adventure_info or finalListAward through the TD.obj dictionary and call
 * Protocol_character.PetAdventureCommit to claim rewards, either normally or after paying
 * diamonds.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
namespace WelriLix.Business.UI
{
    /// <summary>
    /// The adventure_info and finalListAward fields are set in OnStart and read by OnUpdate and the
    /// button handlers.
    /// </summary>
    public class UIBinderItemPetMission : UIBinder
    {
        #region 绑定
        public UIBinderItemPetMission(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }
        #region 绑定变量

        #region txt
        private string _Name { set { this.onUpdateTxt(UITextType.PetAdventureMissionName, value); } }
        /// <summary>
        /// The two number setters fill a message template, replacing %num% with the value before
        /// the text is written.
        /// </summary>
        private int _Time { set { 
            string msg_18 = DataParserHelper.getMessage(4018);
            msg_18 = msg_18.Replace("%num%", value.ToString());
            this.onUpdateTxt(UITextType.PetAdventureMissionTime, msg_18); } }
        private int _Exp { set { 
            string msg_19 = DataParserHelper.getMessage(4019);
            msg_19 = msg_19.Replace("%num%", value.ToString());
            this.onUpdateTxt(UITextType.PetAdventureMissionExp, msg_19); } }

        private int _missionStatus;

        /// <summary>
        /// Hides both state panels first, then shows the one matching the value: 1 for underway, 2
        /// for finished. Any other value, including the initial 0, leaves both hidden.
        /// </summary>
        private int missionStatus
        {
            get { return _missionStatus; }
            set
            {
                _missionStatus = value;
                this.onUpdateState(UIStateIndex.PetAventureMissionState, UIStateType.Hide);
                this.onUpdateState(UIStateIndex.PetAventureMissionUnderwayState, UIStateType.Hide);
                if (value == 1)
                {
                    this.onUpdateState(UIStateIndex.PetAventureMissionUnderwayState, UIStateType.Show);
                }
                else if (value == 2)
                {
                    this.onUpdateState(UIStateIndex.PetAventureMissionState, UIStateType.Show);
                }
            }
        }
        private string _prise { set { this.onUpdateTxt(UITextType.PetTreasureHuntAwardTitle, value); } }
        private string _left { set { this.onUpdateTxt(UITextType.PetTreasureHuntLeftTimeTitle, value); } }
        private string _leftTime { set { this.onUpdateTxt(UITextType.PetTreasureHuntLeftTime, value); } }
        #endregion

        #endregion

        #endregion

        #region 逻辑
        /// <summary>
        /// 获取宠物icon
        /// </summary>
        /// <param name="pet_id"></param>
        /// <returns></returns>
        public string getPetIcon(int pet_id)
        {
            // Returns the configured icon, or an empty string when the pet id has no config.
            if (PrototypeStorage.Instance.dict_pet_config.ContainsKey(pet_id))
            {
                return PrototypeStorage.Instance.dict_pet_config[pet_id].icon;
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取宠物item的icon
        /// </summary>
        /// <param name="pet_id"></param>
        /// <returns></returns>
        public string getPetItemIcon(int pet_id)
        {
            // The item config is keyed at 510000 plus the pet id, so pet_id 12 looks up 510012.
            // OnStart uses an empty result to hide a pet slot.
            if (PrototypeStorage.Instance.dict_item_config.ContainsKey(510000 + pet_id))
            {
                return PrototypeStorage.Instance.dict_item_config[510000 + pet_id].icon;
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取怪物icon
        /// </summary>
        /// <param name="monster_id"></param>
        /// <returns></returns>
        public string getMonsterIcon(int monster_id)
        {
            // Returns an empty string when the monster id has no config.
            if (PrototypeStorage.Instance.dict_monster_config.ContainsKey(monster_id))
            {
                return PrototypeStorage.Instance.dict_monster_config[monster_id].icon;
            }
            return string.Empty;
        }
        /// <summary>
        /// Set in OnStart and read later by OnUpdate, ToMissionDetail, ToGetAward and
        /// DoQuickFinished.
        /// </summary>
        pet_adventure_info adventure_info;
        /// <summary>
        /// Stays null unless the mission has started, since only that branch assigns it.
        /// </summary>
        List<UIFeaturePet.PetAdventure_Award> finalListAward = null;
        /// <summary>
        /// info must be a pet_adventure_info. started equal to 1 selects the running-mission
        /// layout; any other value selects the preview layout.
        /// </summary>
        public override void OnStart(object info)
        {
            base.OnStart();
            this.adventure_info = info as pet_adventure_info;
            this.onUpdateTxt(UITextType.PetAdventureMissionTimeTitle, DataParserHelper.getMessage(4338));
            if (this.adventure_info.started == 1)
            {
                this._prise = DataParserHelper.getMessage(4020);
                this._left = DataParserHelper.getMessage(4021);
                this._Name = UIFeaturePet.GetAdvantureName(this.adventure_info);
                // is_double 1 shows the gold tag; the same flag doubles the shown experience and
                // selects the doubled final award list below.
                if(this.adventure_info.is_double == 1)
                {
                    this.onUpdateState(UIStateIndex.PetAdventureMissionGoldTagVisible, UIStateType.Show);
                }
                else
                {
                    this.onUpdateState(UIStateIndex.PetAdventureMissionGoldTagVisible, UIStateType.Hide);
                }
                pet_adventure_stage_config stage_config = UIFeaturePet.GetAdvanturestage(this.adventure_info);
                if(stage_config != null)
                {
                    // The same three background layers feed both the detail view and the book
                    // view.
                    this.onUpdateImg(UIImgType.PetTreasureHuntDetailStageBgLayerOne, stage_config.bg_far);
                    this.onUpdateImg(UIImgType.PetTreasureHuntDetailStageBgLayerTwo, stage_config.bg_middle);
                    this.onUpdateImg(UIImgType.PetTreasureHuntDetailStageBgLayerThree, stage_config.bg_near);

                    this.onUpdateImg(UIImgType.PetTreasureHuntBookBgLayerOne, stage_config.bg_far);
                    this.onUpdateImg(UIImgType.PetTreasureHuntBookBgLayerTwo, stage_config.bg_middle);
                    this.onUpdateImg(UIImgType.PetTreasureHuntBookBgLayerThree, stage_config.bg_near);
                    
                }
                // The effect is computed from the mission id and the three assigned pets; its
                // display_pet_exp is the experience shown further down.
                UIFeaturePet.PetAdventure_effect effect = UIFeaturePet.GetPetAdventureEffect(this.adventure_info.id, this.adventure_info.pet_1, this.adventure_info.pet_2, this.adventure_info.pet_3);

                string pet_icon_1 = getPetItemIcon(this.adventure_info.pet_1);
                string pet_icon_2 = getPetItemIcon(this.adventure_info.pet_2);
                string pet_icon_3 = getPetItemIcon(this.adventure_info.pet_3);

                // A pet id without item config gives an empty icon, which hides that slot in both
                // views; only the detail view's icon image is set.
                if (pet_icon_1 == string.Empty)
                {
                    this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMemerSlot1, UIStateType.Hide);
                    this.onUpdateState(UIStateIndex.PetTreasureHuntBookMemerSlot1, UIStateType.Hide);
                }
                else
                {
                    this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMemerSlot1, UIStateType.Show);
                    this.onUpdateState(UIStateIndex.PetTreasureHuntBookMemerSlot1, UIStateType.Show); 
                    this.onUpdateImg(UIImgType.PetTreasureHuntDetailPetOneIcon, pet_icon_1);
                }
                if (pet_icon_2 == string.Empty)
                {
                    this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMemerSlot2, UIStateType.Hide);
                    this.onUpdateState(UIStateIndex.PetTreasureHuntBookMemerSlot2, UIStateType.Hide);
                }
                else
                {
                    this.onUpdateState(UIStateIndex.PetTreasureHuntBookMemerSlot2, UIStateType.Show);
                    this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMemerSlot2, UIStateType.Show);
                    this.onUpdateImg(UIImgType.PetTreasureHuntDetailPetTwoIcon, pet_icon_2);
                }
                if (pet_icon_3 == string.Empty)
                {
                    this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMemerSlot3, UIStateType.Hide);
                    this.onUpdateState(UIStateIndex.PetTreasureHuntBookMemerSlot3, UIStateType.Hide);
                }
                else
                {
                    this.onUpdateState(UIStateIndex.PetTreasureHuntBookMemerSlot3, UIStateType.Show);
                    this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMemerSlot3, UIStateType.Show);
                    this.onUpdateImg(UIImgType.PetTreasureHuntDetailPetThreeIcon, pet_icon_3);
                }
                string monster_one_icon = string.Empty;
                string monster_two_icon = string.Empty;
                string monster_three_icon = string.Empty;
                List<monster_config> monsterLst = UIFeaturePet.GetAdvantureMonsters(stage_config);
                // At most the first three monsters are used. Missing entries keep an empty icon,
                // so their heads are hidden.
                if (monsterLst.Count >= 1)
                {
                    monster_one_icon = monsterLst[0].icon;
                }
                if (monsterLst.Count >= 2)
                {
                    monster_two_icon = monsterLst[1].icon;
                }
                if (monsterLst.Count >= 3)
                {
                    monster_three_icon = monsterLst[2].icon;
                }
                if(monster_one_icon == string.Empty)
                {
                    this.onUpdateState(UIStateIndex.PetTreasureHuntBookMonsHeadOne, UIStateType.Hide);
                }
                else
                {
                    this.onUpdateState(UIStateIndex.PetTreasureHuntBookMonsHeadOne, UIStateType.Show);
                    this.onUpdateImg(UIImgType.PetTreasureHuntBookMonsHeadOneIcon, monster_one_icon);
                }
                if (monster_two_icon == string.Empty)
                {
                    this.onUpdateState(UIStateIndex.PetTreasureHuntBookMonsHeadTwo, UIStateType.Hide);
                }
                else
                {
                    this.onUpdateState(UIStateIndex.PetTreasureHuntBookMonsHeadTwo, UIStateType.Show);
                    this.onUpdateImg(UIImgType.PetTreasureHuntBookMonsHeadTwoIcon, monster_two_icon);
                }
                if (monster_three_icon == string.Empty)
                {
                    this.onUpdateState(UIStateIndex.PetTreasureHuntBookMonsHeadThree, UIStateType.Hide);
                }
                else
                {
                    this.onUpdateState(UIStateIndex.PetTreasureHuntBookMonsHeadThree, UIStateType.Show);
                    this.onUpdateImg(UIImgType.PetTreasureHuntBookMonsHeadThreeIcon, monster_three_icon);
                }
                // A mission that is already finished goes straight to status 2 with no
                // remaining-time text. Otherwise status 1 lets OnUpdate keep the countdown
                // current.
                if (UIFeaturePet.CheckAdventureHaveFinished(this.adventure_info))
                {
                    this.missionStatus = 2;
                }
                else
                {
                    this.missionStatus = 1;
                    this._leftTime = UIFeaturePet.GetLeftTimeString(this.adventure_info.start_time, this.adventure_info.final_duration);
                }
                List<UIFeaturePet.PetAdventure_Award> awardLst = UIFeaturePet.GetDoingAdventureAwardLst(this.adventure_info);
                // Example: a display_pet_exp of 50 shows 100 when doubled. The chosen list is kept
                // in finalListAward so the claim handlers pass on the same list that was shown.
                if (this.adventure_info.is_double == 1)
                {
                    this._Exp = effect.display_pet_exp * 2;
                    this.finalListAward = UIFeaturePet.GetFinalAward(awardLst, true);
                    this.onUpdateLst<UIFeaturePet.PetAdventure_Award>(UIBinderSonItemType.PetTreasureHuntAwardItem, this.finalListAward);
                }
                else
                {
                    this._Exp = effect.display_pet_exp;
                    this.finalListAward = UIFeaturePet.GetFinalAward(awardLst, false);
                    this.onUpdateLst<UIFeaturePet.PetAdventure_Award>(UIBinderSonItemType.PetTreasureHuntAwardItem, this.finalListAward);
                }
            }
            else
            {
                // In the preview layout, the pet slots and the book's monster heads are hidden.
                this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMemerSlot1, UIStateType.Hide);
                this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMemerSlot2, UIStateType.Hide);
                this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMemerSlot3, UIStateType.Hide);

                this.onUpdateState(UIStateIndex.PetTreasureHuntBookMonsHeadOne, UIStateType.Hide);
                this.onUpdateState(UIStateIndex.PetTreasureHuntBookMonsHeadTwo, UIStateType.Hide);
                this.onUpdateState(UIStateIndex.PetTreasureHuntBookMonsHeadThree, UIStateType.Hide);

                this._Name = UIFeaturePet.GetAdvantureName(this.adventure_info);
                // Integer division by 60 drops the remainder, so 150 shows 2.
                this._Time = (int)(this.adventure_info.duration / 60);

                // Zero is passed for all three pets, so the shown experience comes from the
                // mission alone.
                UIFeaturePet.PetAdventure_effect effect = UIFeaturePet.GetPetAdventureEffect(this.adventure_info.id, 0, 0, 0);
                this._Exp = effect.display_pet_exp;
                pet_adventure_stage_config stage_config = UIFeaturePet.GetAdvanturestage(this.adventure_info);
                if(stage_config != null)
                {
                    this.onUpdateImg(UIImgType.PetTreasureHuntDetailStageBgLayerOne, stage_config.bg_far);
                    this.onUpdateImg(UIImgType.PetTreasureHuntDetailStageBgLayerTwo, stage_config.bg_middle);
                    this.onUpdateImg(UIImgType.PetTreasureHuntDetailStageBgLayerThree, stage_config.bg_near);

                    this.onUpdateImg(UIImgType.PetTreasureHuntBookBgLayerOne, stage_config.bg_far);
                    this.onUpdateImg(UIImgType.PetTreasureHuntBookBgLayerTwo, stage_config.bg_middle);
                    this.onUpdateImg(UIImgType.PetTreasureHuntBookBgLayerThree, stage_config.bg_near);

                    List<monster_config> monsterLst = UIFeaturePet.GetAdvantureMonsters(stage_config);
                    // All three detail layouts are hidden first. A count of 1, 2 or 3 shows the
                    // matching layout and fills it with the whole list; other counts leave all
                    // three hidden.
                    this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMonHead1, UIStateType.Hide);
                    this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMonHead2, UIStateType.Hide);
                    this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMonHead3, UIStateType.Hide);
                    if (monsterLst.Count == 1)
                    {
                        this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMonHead1, UIStateType.Show);
                        this.onUpdateLst<monster_config>(UIBinderSonItemType.PetTreasureHuntDetail_MonsterOne, monsterLst);
                    }
                    else if(monsterLst.Count == 2)
                    {
                        this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMonHead2, UIStateType.Show);
                        this.onUpdateLst<monster_config>(UIBinderSonItemType.PetTreasureHuntDetail_MonsterTwo, monsterLst);
                    }
                    else if(monsterLst.Count == 3)
                    {
                        this.onUpdateState(UIStateIndex.PetTreasureHuntDetailMonHead3, UIStateType.Show);
                        this.onUpdateLst<monster_config>(UIBinderSonItemType.PetTreasureHuntDetail_MonsterThree, monsterLst);
                    }

                    // The preview shows the best possible awards rather than a final list, and
                    // only when a stage config exists.
                    List<UIFeaturePet.PetAdventure_Award> awardLst = UIFeaturePet.GetAdventureBestAwardLst(this.adventure_info);
                    this.onUpdateLst<UIFeaturePet.PetAdventure_Award>(UIBinderSonItemType.PetTreasureHuntAwardItem, awardLst);
                }
            }
        }
        public override void OnUpdate()
        {
            base.OnUpdate();
            // Runs on each update only while a started mission is underway. Once status becomes 2
            // the check stops and the countdown is no longer recomputed.
            if (missionStatus == 1 && this.adventure_info.started == 1)
            {
                if (UIFeaturePet.CheckAdventureHaveFinished(this.adventure_info))
                {
                    this.missionStatus = 2;
                }
                else
                {
                    this.missionStatus = 1;
                    this._leftTime = UIFeaturePet.GetLeftTimeString(this.adventure_info.start_time, this.adventure_info.final_duration);
                }
            }
        }
        /// <summary>
        /// 去详情
        /// </summary>
        public void ToMissionDetail()
        {
            // The detail panel gets the mission through TD.obj, so the entry must be written
            // before LoadUI.
            TD.obj["PetAdventureMission_InHuntingMain"] = this.adventure_info;
            UIHub.instance.LoadUI(UIPanelType.PetTreasureHuntDetail, null);
        }
        /// <summary>
        /// 领取奖励
        /// </summary>
        public void ToGetAward()
        {
            // The award list is stored under a shared key before the claim is sent. This handler
            // passes 0 as the second argument, while DoQuickFinished passes 1 after the diamond
            // check.
            TD.obj["PetAdwentureAwardLst"] = this.finalListAward;
            Protocol_character.PetAdventureCommit(this.adventure_info.id, 0);
        }
        /// <summary>
        /// 快速完成
        /// </summary>
        public void DoQuickFinished()
        {
            // The cost is the quick-finish price times the hours left from GetLeftAboutHour, cast
            // to int: a price of 10 with 3 hours left costs 30. It is fixed when the dialog opens
            // and is not recomputed on confirm.
            int leftHour = UIFeaturePet.GetLeftAboutHour(this.adventure_info.start_time, this.adventure_info.final_duration);
            int NeedDiamond = (int)(PrototypeStorage.Instance.s_pet_adventure_setting.quiick_finish_price * leftHour);
            string msg_22 = DataParserHelper.getMessage(4022);
            // Opens a cost-check dialog showing the icon for item 2, the cost, message 4022 and
            // the confirm and cancel labels; the callback receives the pressed button.
            UIHub.instance.LoadCheckCostDialogUI(DataParserHelper.getMessage(4473), UIFeatureCommon.GetItemIcon(2), NeedDiamond, msg_22,

                new Dictionary<UIEnum_CheckDlgBtnType, string>
                {
                    {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},
                    {UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016)},
                },
                (UIEnum_CheckDlgBtnType btn) =>
                {
                    // Set before any branch so the dialog's default button sound is skipped even
                    // on Cancel; the branches below play their own sounds.
                    AudioManager.Instance.Skip_Default_Button_Sound = true;
                    /// Confirm
                    if (btn == UIEnum_CheckDlgBtnType.Confirm)
                    {
                        // The diamond stack is compared with the cost on confirm. With too few
                        // diamonds, only a fail sound and a tip are shown and nothing is sent.
                        if (PlayerManager.Instance.CurrencyMgr.GetCurrency(CurrencyType.Diamond).Stack >= NeedDiamond)
                        {
                            TD.obj["PetAdwentureAwardLst"] = this.finalListAward;
                            Protocol_character.PetAdventureCommit(this.adventure_info.id, 1);
                            AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
                        }
                        else
                        {
                            AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                            UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4017), 400f);
                        }
                    }
                }
                );
        }
        #endregion
    }
}
