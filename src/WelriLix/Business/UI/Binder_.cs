/*
 * UI binders that fill numbered widget slots on several screens: the arena main screen and its
 * tabs, a skill info popup, the evil-stage screens and items, a helper-friend picker, and PVE
 * chapter items. Each binder derives from UIBinder and pushes localized strings from
 * DataParserHelper.getMessage, images, show/hide states and lists into widgets by integer id. Data
 * comes from DataStorage, PrototypeStorage and the UIFeature helpers. Panels pass values to each
 * other through the shared TD.val and TD.obj dictionaries under string keys. Server responses
 * return to the arena binder as error codes, and it redraws only on ERR_SUCCESS.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using GameSystem;

using WelriLix.Module;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

using WelriLix.Business;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// Arena main screen with five tabs. SelectTab decides which panel is visible. OnUpdate polls
    /// the cooldown and re-runs tab 0 whenever its open or cooldown view no longer matches the
    /// current state.
    /// </summary>
    public class UIBinderMap_ArenaMain : UIBinder
    {
        /// <summary>
        /// Last index applied by SelectTab. OnUpdate re-selects a tab only while this is 0.
        /// </summary>
        private int TabIndex = 0;
        /// <summary>
        /// Cached result of UIFeatureArena.CheckIsCoolDown. It is refreshed by SelectTab case 0 and
        /// by every OnUpdate pass that checks it.
        /// </summary>
        bool isCoolDown = false;
        /// <summary>
        /// 0 means the cooldown view of tab 0 was last shown and 1 means the open view was. It
        /// defaults to 0, so with isCoolDown false and TabIndex 0 the first OnUpdate already calls
        /// SelectTab(0).
        /// </summary>
        private int currentStaus;
        /// <summary>
        /// Key for the new-item badge on widget 38. OnStart adds it and OnEnd removes it with the
        /// same key, instance and widget.
        /// </summary>
        private string _NewKey = "1039";
        /// <summary>
        /// Lets the first SelectTab run even when the index equals TabIndex, which starts at 0.
        /// </summary>
        private bool isFirstTime = true;

        public UIBinderMap_ArenaMain(int uiPanelType, int instanceID) : base (uiPanelType, instanceID)
        {
            
        } 

        /// <summary>
        /// These properties are setter-only. Assigning one writes straight to its widget id and
        /// keeps no value.
        /// </summary>
        string _ArenaTime 
        {
            set { onUpdateTxt(4, value); }
        }
        /// <summary>
        /// Fills message 4292 by replacing "%num%" with the count. A value of 3 replaces every
        /// "%num%" with "3" before text widget 8 is updated.
        /// </summary>
        int _LeftChallengeTime
        {
            set
            {
                string message = DataParserHelper.getMessage(4292);
                message = message.Replace("%num%", value.ToString());
                onUpdateTxt(8, message);
            }
        }
        string _SettleMentTitle
        {
            set { onUpdateTxt(12, value); }
        }
        /// <summary>
        /// Each assignment also rewrites caption widget 35 with message 4293, so the countdown and
        /// its caption always update together.
        /// </summary>
        string _NextStartTime
        {
            set 
            {
                onUpdateTxt(35, DataParserHelper.getMessage(4293));
                onUpdateTxt(13, value); 
            }
        }
        string _TodayScoreTitle
        {
            set { onUpdateTxt(15, value); }
        }
        int _TodayScore
        {
            set { onUpdateTxt(16, value.ToString()); }
        }
        string _ArenaCurrcyIcon
        {
            set { onUpdateImg(28, value); }
        }
        string _ArenaCurrcyOwnTitle
        {
            set { onUpdateTxt(27, value); }
        }
        int _ArenaCurrcyOwnCount
        {
            set { onUpdateTxt(29, value.ToString()); }
        }

        string _oppentInfo
        {
            set { onUpdateTxt(6, value); }
        }

        /// <summary>
        /// Registers the unlock and new-badge hooks and sets the CurrentInArenaMain flag, which
        /// OnEnd removes. It writes the five tab names (messages 4261 to 4265) both to group 1 and
        /// to labels 30 to 34. It then resets TabIndex and isFirstTime so that the next
        /// SelectTab(0) is not skipped.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            isFirstTime = true;

            // Uses the same call shape as UIBinderItemChapter, where the first argument is an
            // unlock key and the later numbers are this instance's widget ids.
            UIFeatureUnlock.Add(35, insID, 36, 37, -1);

            UIFeatureNew.instance.Add(_NewKey, insID, 38);
            // Arena-wide flag in TD.val. It stays set until OnEnd removes it.
            TD.val["CurrentInArenaMain"] = 1;

            onUpdateGroupNames(1, new List<string>() { DataParserHelper.getMessage(4261), DataParserHelper.getMessage(4262), DataParserHelper.getMessage(4263), DataParserHelper.getMessage(4264), DataParserHelper.getMessage(4265) });
            
            onUpdateTxt(30, DataParserHelper.getMessage(4261));
            onUpdateTxt(31, DataParserHelper.getMessage(4262));
            onUpdateTxt(32, DataParserHelper.getMessage(4263));
            onUpdateTxt(33, DataParserHelper.getMessage(4264));
            onUpdateTxt(34, DataParserHelper.getMessage(4265));

            onUpdateName(39, DataParserHelper.getMessage(4314));
            _SettleMentTitle = DataParserHelper.getMessage(4266);
            onUpdateTxt(23,DataParserHelper.getMessage(4267));
            onUpdateTxt(24, DataParserHelper.getMessage(4268));
            _ArenaCurrcyIcon = UIFeatureCommon.GetItemIcon(6);
            _ArenaCurrcyOwnTitle = DataParserHelper.getMessage(4269);
            _oppentInfo = DataParserHelper.getMessage(4270);
            TabIndex = 0;
            // Puts group 1 on index 0, matching the TabIndex reset above.
            onUpdateGroupIdx(1, 0);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();

            UIHub.instance.CloseUI(insID);
        }

        /// <summary>
        /// Fills tab 0. The opponent list takes match_id_1 to match_id_4 in that order, and any id
        /// missing from dict_character_challenge_info is skipped, so the list holds between zero
        /// and four entries.
        /// </summary>
        public void InitMap_Arena() 
        {
            _ArenaTime = DataParserHelper.getMessage(4272) + UIFeatureArena.GetWeekDateStr();
            // Passes the player's uid to child item 5.
            onUpdateSonItem(5, PlayerManager.Instance.PlayerUID);
            List<character_challenge_info> lst = new List<character_challenge_info>();
            if (DataStorage.Instance.dict_character_challenge_info.ContainsKey(DataStorage.Instance.my_character_challenge_info.match_id_1))
            {
                lst.Add(DataStorage.Instance.dict_character_challenge_info[DataStorage.Instance.my_character_challenge_info.match_id_1]);
            }
            if (DataStorage.Instance.dict_character_challenge_info.ContainsKey(DataStorage.Instance.my_character_challenge_info.match_id_2))
            {
                lst.Add(DataStorage.Instance.dict_character_challenge_info[DataStorage.Instance.my_character_challenge_info.match_id_2]);
            }
            if (DataStorage.Instance.dict_character_challenge_info.ContainsKey(DataStorage.Instance.my_character_challenge_info.match_id_3))
            {
                lst.Add(DataStorage.Instance.dict_character_challenge_info[DataStorage.Instance.my_character_challenge_info.match_id_3]);
            }
            if (DataStorage.Instance.dict_character_challenge_info.ContainsKey(DataStorage.Instance.my_character_challenge_info.match_id_4))
            {
                lst.Add(DataStorage.Instance.dict_character_challenge_info[DataStorage.Instance.my_character_challenge_info.match_id_4]);
            }
           
            onUpdateLst(7, lst);
            // The remaining daily arena uses are added to condition value 443. For example, 2 left
            // plus a condition value of 1 shows 3.
            _LeftChallengeTime = UIFeatureSysCost.GetLeftCanUseTime(ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_DAILY_ARENA) + DataGetHelper.GetConditionValue(443);
            
         
        }

        /// <summary>
        /// Fills tab 1 with today's ladder score from the daily info and the task list from
        /// UIFeatureArena.
        /// </summary>
        public void InitDailyAward()
        {
            _TodayScoreTitle = DataParserHelper.getMessage(4273);
            _TodayScore = DataStorage.Instance.my_character_daily_info.task_ladder_score;
            List<task_config> lst = UIFeatureArena.GetTaskList();
            onUpdateLst(17, lst);
        }

        /// <summary>
        /// Copies every ladder award config in the dictionary's enumeration order, then reverses
        /// that order before binding it to list 19.
        /// </summary>
        public void InitAward() 
        {
            List<ladder_award_config> lst = new List<ladder_award_config>();
            foreach (ladder_award_config config in PrototypeStorage.Instance.dict_ladder_award_config.Values)
            {
                lst.Add(config);
            }
            lst.Reverse();
            onUpdateLst(19, lst);
        }

        /// <summary>
        /// Fills tab 4 with the arena_money balance and the shop skill list.
        /// </summary>
        public void InitArenaShop()
        {
            _ArenaCurrcyOwnCount = DataStorage.Instance.my_character_info.arena_money;
            List<int> lst = UIFeatureArena.GetMySkillLstInShop();
            onUpdateLst(26, lst);
        }

        /// <summary>
        /// Response handler. Any code other than ERR_SUCCESS leaves the current opponent list
        /// untouched, and success rebuilds all of tab 0's content.
        /// </summary>
        public void UpdateArenaOpponentLst(int errorCode)
        {
            if (errorCode != (int)LobbyErrorCode.ERR_SUCCESS)
            {
                return;
            }
            InitMap_Arena();
        }

        /// <summary>
        /// Only sends the match request. The list is redrawn when UpdateArenaOpponentLst receives a
        /// success code.
        /// </summary>
        public void GetArenaOpponentLst()
        {
            Protocol_utility.ArenaGetMatch();
        }

        /// <summary>
        /// Reselecting the current tab returns early, except for tabs 0 and 3, whose content
        /// depends on cooldown and rank state and so is rebuilt. All five tab panels are hidden
        /// first and then the chosen one is shown. An index outside 0 to 4 leaves all of them
        /// hidden but still sets TabIndex.
        /// </summary>
        public void SelectTab(int index) 
        {
            // For example, with TabIndex 2, index 2 and isFirstTime false, the method returns.
            // With TabIndex 0 and index 0 it falls through and rebuilds.
            if (TabIndex == index && !isFirstTime)
            {
                if (TabIndex == 0 || TabIndex == 3)
                {
                }
                else
                { 
                    return; 
                }
            }
            isFirstTime = false;
            TabIndex = index;
            onUpdateState(2, UIStateType.Hide);
            onUpdateState(14, UIStateType.Hide);
            onUpdateState(18, UIStateType.Hide);
            onUpdateState(20, UIStateType.Hide);
            onUpdateState(25, UIStateType.Hide);
            switch (index)
            { 
                case 0:
                    onUpdateState(2, UIStateType.Show);

                    // The cooldown view shows widget 11 with the countdown. Setting currentStaus
                    // to 0 makes OnUpdate keep refreshing that countdown.
                    isCoolDown = UIFeatureArena.CheckIsCoolDown();
                    if (isCoolDown)
                    {
                        currentStaus = 0;
                        onUpdateState(10, UIStateType.Hide);
                        onUpdateState(11, UIStateType.Show);
                        _NextStartTime = UIFeatureArena.GetCoolDownTimeString();
                    }
                    else
                    {
                        // Runs only when a game-over cooldown string exists and this is the first
                        // visit today. It stores the reminder time in LD and sets the TD flag
                        // before loading the dialog panel.
                        if (UIFeatureArena.GetGameOverCoolDownTimeStr() != string.Empty && UIFeatureArena.CheckIsTheFirstTimeInToday())
                        {
                            LD.Set("LastRemindTime", TimeManager.Now.ToString());
                            TD.val["ArenaCompetion_CoolDownTime"] = 1;
                            UIHub.instance.LoadUI((int)UIPanelType.DialogMode);
                        }
                        currentStaus = 1;

                        // Each pass through the open view requests fresh opponents, and the reply
                        // redraws the list.
                        Protocol_utility.ArenaGetMatch();
                        onUpdateState(10, UIStateType.Show);
                        onUpdateState(11, UIStateType.Hide);
                    }
                    break;
                case 1:
                    onUpdateState(14, UIStateType.Show);
                    InitDailyAward();
                    break;
                case 2:
                    onUpdateState(18, UIStateType.Show);
                    InitAward();
                    break;
                case 3:
                    onUpdateState(20, UIStateType.Show);
                    // When CheckShowRank is true, widget 22 is shown. Otherwise widget 21 is
                    // shown, the cached ladder leaderboard is cleared, and 1 is passed to child
                    // item 21.
                    if (UIFeatureArena.CheckShowRank())
                    {
                        onUpdateState(21, UIStateType.Hide);
                        onUpdateState(22, UIStateType.Show);
                    }
                    else
                    {
                        onUpdateState(21, UIStateType.Show);
                        onUpdateState(22, UIStateType.Hide);
                        DataStorage.Instance.dict_lb_ladder_info.Clear();
                        onUpdateSonItem(21, 1);
                    }
                    break;
                case 4:
                    onUpdateState(25, UIStateType.Show);
                    InitArenaShop();
                    break;
            }
        }

        /// <summary>
        /// Runs every frame. With status 0 and an active cooldown, it re-checks the cooldown and
        /// rewrites the countdown. Once CheckIsCoolDown turns false, the next frame sees isCoolDown
        /// false on tab 0 and calls SelectTab(0), which switches to the open view and sets status
        /// 1. With status 1, the start of a new cooldown while still on tab 0 switches back. Other
        /// tabs are never re-selected here.
        /// </summary>
        public override void OnUpdate()
        {
            base.OnUpdate();
            if (currentStaus == 0)
            {
                if (isCoolDown)
                {
                    isCoolDown = UIFeatureArena.CheckIsCoolDown();
                    _NextStartTime = UIFeatureArena.GetCoolDownTimeString();
                }
                else if (TabIndex == 0)
                {
                    SelectTab(TabIndex);
                }
            }
            else if (currentStaus == 1)
            {
                isCoolDown = UIFeatureArena.CheckIsCoolDown();
                if (isCoolDown && TabIndex == 0)
                {
                    SelectTab(TabIndex);
                }
            }
        }

        /// <summary>
        /// A GetLeftCanBuyTime result of -1 is treated like a positive count and allows buying.
        /// Zero, or any other negative value, shows notice 4249 instead. The enum is put into TD
        /// before SelectBuyCount is loaded.
        /// </summary>
        public void AddChallenge() 
        {
            if (UIFeatureSysCost.GetLeftCanBuyTime(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_ARENA) == -1 || UIFeatureSysCost.GetLeftCanBuyTime(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_ARENA) > 0)
            {
                TD.val["SelectBuyCount_EnumDefine"] = ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_ARENA;
                UIHub.instance.LoadUI((int)UIPanelType.SelectBuyCount);
            }
            else
            {
                UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4249), new Dictionary<UIEnum_CheckDlgBtnType, string>() 
                    { {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) } }); 
            }
        }

        public void ShowArenaInfo()
        {
            // Sets the flag before the Rule panel loads.
            WelriLix.Module.Data.TD.val["ArenaRule_ArenaMain"] = 1;
            UIHub.instance.LoadUI((int)UIPanelType.Rule);
        }

        /// <summary>
        /// On success, recomputes the same remaining-uses sum as InitMap_Arena and shows notice
        /// 4274. On failure it changes nothing.
        /// </summary>
        public void BuyChallengeCuccess(int errorCode)
        {
            if (errorCode != (int)LobbyErrorCode.ERR_SUCCESS)
            {
                return;
            }
            _LeftChallengeTime = UIFeatureSysCost.GetLeftCanUseTime(ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_DAILY_ARENA) + DataGetHelper.GetConditionValue(443);
            UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4274), new Dictionary<UIEnum_CheckDlgBtnType, string>() 
                    { {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) } }); 
        }

        /// <summary>
        /// On success, rereads arena_money into widget 29. Other codes are ignored.
        /// </summary>
        public void UpdateArenaCurrency(int errorCode)
        {
            if (errorCode != (int)LobbyErrorCode.ERR_SUCCESS)
            {
                return;
            }
            _ArenaCurrcyOwnCount = DataStorage.Instance.my_character_info.arena_money;
        }

        /// <summary>
        /// Removes the flag only if it is present, then drops the badge registered in OnStart.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            if (TD.val.ContainsKey("CurrentInArenaMain"))
            {
                TD.val.Remove("CurrentInArenaMain");
            }
            UIFeatureNew.instance.Remove(_NewKey, insID, 38);
        }
    }


    /// <summary>
    /// Popup that shows a skill handed over in TD.obj. The key is removed after reading, so each
    /// handoff is used once. If the key is absent, no child item is filled and skill stays null.
    /// </summary>
    public class UIBinderShowSkillInfo : UIBinder
    { 
        public UIBinderShowSkillInfo(int uiPanelType, int instanceID) : base (uiPanelType, instanceID)
        { 
            
        }

        string _MakeSure
        {
            set { onUpdateTxt(1, value); }
        }

        /// <summary>
        /// Holds the skill taken from TD.obj. OnEnd clears it before base teardown.
        /// </summary>
        GameSystem.SkillSystem.Skill skill;

        public override void OnStart()
        {

            base.OnStart();
            _MakeSure = DataParserHelper.getMessage(4015);
            if (TD.obj.ContainsKey("ShowSkillInfo_InArenaShop"))
            {
                skill = (GameSystem.SkillSystem.Skill)TD.obj["ShowSkillInfo_InArenaShop"];
                TD.obj.Remove("ShowSkillInfo_InArenaShop");
                onUpdateSonItem(2, skill);
            }
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        public override void OnEnd()
        {
            skill = null;
            base.OnEnd();
        }



        
    }
    /// <summary>
    /// Stage detail labels. The difficulty and award setters add prefix messages 4633 to 4635, so
    /// assigning string.Empty shows the prefix alone.
    /// </summary>
    public class UIBinderEvilStageDetail : UIBinder
    {
        public UIBinderEvilStageDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        { 
        
        }


        string _Title
        {
            set { onUpdateTxt(1, value); }
        }
        string _Boss
        {
            set { onUpdateTxt(2, value); }
        }
        string _Des
        {
            set { onUpdateTxt(5, value); }
        }
        string _Detail
        {
            set { onUpdateTxt(4, value); }
        }
        string _Dificulty
        {
            set { onUpdateTxt(6, DataParserHelper.getMessage(4633) + value); }
        }
        string _SuccessAward
        {
            set { onUpdateTxt(7, DataParserHelper.getMessage(4634) + value); }
        }
        string _FailedAward
        {
            set { onUpdateTxt(8, DataParserHelper.getMessage(4635) + value); }
        }
        string _SelectFriend
        {
            set { onUpdateTxt(9, value); }
        }

        public override void OnStart()
        {
            base.OnStart();

            
            _Title = string.Empty;
            _Boss = DataParserHelper.getMessage(4636);
            _SelectFriend =DataParserHelper.getMessage(4637);
            _Des = string.Empty;
            _Detail =DataParserHelper.getMessage(4638);
            _Dificulty = string.Empty;
            _SuccessAward = string.Empty;
            _FailedAward = string.Empty;

            // Passes the player object to child item 3.
            onUpdateSonItem(3, PlayerManager.Instance.player);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
        
    }
    /// <summary>
    /// The title setter adds message 4632 in front, so OnStart shows that message followed by the
    /// literal "BoosName".
    /// </summary>
    public class UIBinderEvilBossDetail : UIBinder
    {
        public UIBinderEvilBossDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        { 
        
        }


        string _Title
        {
            set { onUpdateTxt(1, DataParserHelper.getMessage(4632) + value); }
        }
        

        public override void OnStart()
        {
            base.OnStart();


            _Title = "BoosName";
            onUpdateSonItem(2, PlayerManager.Instance.player);
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
        
    }
    /// <summary>
    /// Shows title 4625 and binds the list 0, 1, 2 to list widget 2.
    /// </summary>
    public class UIBinderMap_EvilMain : UIBinder
    {
        public UIBinderMap_EvilMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        { 
        
        }

        string _Title
        {
            set { onUpdateTxt(1, value); }
        }

        public override void OnStart()
        {
            base.OnStart();
            

            _Title = DataParserHelper.getMessage(4625);
            List<int> lst = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                lst.Add(i);
            }
            onUpdateLst(2, lst);
            
        }
        
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
        
    }
    /// <summary>
    /// Evil entry item. info must be a boxed int, and 0 opens the item while any other value shows
    /// it closed.
    /// </summary>
    public class UIBinderItemEvil : UIBinder 
    {
        private bool _HaveOpen;
        public UIBinderItemEvil(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) 
        { 
        
        }

        string _Normal
        {
            set { onUpdateTxt(5, value); }
        }

        string _Hard
        {
            set { onUpdateTxt(6, value); }
        }

        string _Title
        {
            set { onUpdateTxt(2, value); }
        }

        string _Cover
        {
            set { onUpdateImg(1, value); }
        }

        string _Des
        {
            set { onUpdateTxt(3, value); }
        }

        int _CountDes
        {
            set
            {
                string message = DataParserHelper.getMessage(4626);
                message = message.Replace("%num%", value.ToString());
                onUpdateTxt(4, message);
            }
        }

        /// <summary>
        /// Setting true hides widget 7 and shows 4, 8, 9 and 10. Setting false does the reverse.
        /// </summary>
        bool HaveOpen
        {
            get
            {
                return this._HaveOpen;
            }
            set
            {
                this._HaveOpen = value;
                if (HaveOpen)
                {
                    onUpdateState(7, UIStateType.Hide);
                    onUpdateState(4, UIStateType.Show);
                    onUpdateState(10, UIStateType.Show);
                    onUpdateState(9, UIStateType.Show);
                    onUpdateState(8, UIStateType.Show);
                }
                else
                {
                    onUpdateState(7, UIStateType.Show);
                    onUpdateState(4, UIStateType.Hide);
                    onUpdateState(10, UIStateType.Hide);
                    onUpdateState(9, UIStateType.Hide);
                    onUpdateState(8, UIStateType.Hide);
                }
            }
        }


        /// <summary>
        /// DoHardEvil and DoNormalEvil compare currentTime with defaultChallengeTime, and
        /// AddEvilChallengeCount compares it with maxChallengeTime. With the values 1, 3 and 5, 1
        /// &gt;= 3 is false, so the stage detail opens with no cost dialog.
        /// </summary>
        int maxChallengeTime = 5;//快速挑战总次数
        int defaultChallengeTime = 3;//免费次数
        int currentTime = 1;//当前次数
        public override void OnStart(object info)
        {
            base.OnStart(info);


            _Normal = DataParserHelper.getMessage(4627);
            _Hard = DataParserHelper.getMessage(4628);
            // Shows defaultChallengeTime through message 4626's "%num%" slot.
            _CountDes = defaultChallengeTime;
            if ((int)info == 0)
            {
                HaveOpen = true;
            }
            else
            {
                HaveOpen = false;
            }
        }

        /// <summary>
        /// From currentTime &gt;= defaultChallengeTime on, a cost dialog for 300 appears first.
        /// Only Confirm opens EvilStageDetail, and Cancel closes without action.
        /// </summary>
        public void DoHardEvil()
        {
            if (currentTime >= defaultChallengeTime)
            {
                UIHub.instance.LoadCheckCostDialogUI(DataParserHelper.getMessage(4629), string.Empty, 300, string.Empty, new Dictionary<UIEnum_CheckDlgBtnType, string>() 
                { {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) }, 
                  { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016)}
                }, (btn) =>
                {
                    if (btn == UIEnum_CheckDlgBtnType.Confirm)
                    {
                        UIHub.instance.LoadUI((int)UIPanelType.EvilStageDetail);
                    }
                }
            );
            }
            else
            {
                UIHub.instance.LoadUI((int)UIPanelType.EvilStageDetail);
            }
        }

        /// <summary>
        /// Same flow as DoHardEvil but with a cost of 100.
        /// </summary>
        public void DoNormalEvil()
        {
            if (currentTime >= defaultChallengeTime)
            {
                UIHub.instance.LoadCheckCostDialogUI(DataParserHelper.getMessage(4629), string.Empty, 100, string.Empty, new Dictionary<UIEnum_CheckDlgBtnType, string>() 
                { {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) }, 
                  { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016)}
                }, (btn) =>
                {
                    if (btn == UIEnum_CheckDlgBtnType.Confirm)
                    {
                        UIHub.instance.LoadUI((int)UIPanelType.EvilStageDetail);
                    }
                }
            );
            }
            else
            {
                UIHub.instance.LoadUI((int)UIPanelType.EvilStageDetail);
            }
        }

        /// <summary>
        /// At or above maxChallengeTime, shows notice 4630. Below it, opens a cost dialog for 60
        /// with item icon 2 and message 4631.
        /// </summary>
        public void AddEvilChallengeCount()
        {
            if (currentTime >= maxChallengeTime)
            {
                UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4630), new Dictionary<UIEnum_CheckDlgBtnType, string>() 
                { {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) } 
                    
                }); 
            }
            else
            {
                UIHub.instance.LoadCheckCostDialogUI(DataParserHelper.getMessage(4473), UIFeatureCommon.GetItemIcon(2), 60, DataParserHelper.getMessage(4631), new Dictionary<UIEnum_CheckDlgBtnType, string>() 
                { {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) }, 
                  { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016)}
                }, (btn) =>
                {
                    if (btn == UIEnum_CheckDlgBtnType.Confirm)
                    {
                    }
                }
            );
            }
        }



    }
    /// <summary>
    /// Helper user slot. info is the user id cast from object, and id 0 starts selected.
    /// </summary>
    public class UIBinderItemEvilUserSlot : UIBinder 
    {
        private bool _HaveSelect;
        private int _UserId;

        public UIBinderItemEvilUserSlot(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) 
        { 
        
        }

        /// <summary>
        /// Selection only toggles widget 1.
        /// </summary>
        bool HaveSelect
        {
            get
            {
                return this._HaveSelect;
            }
            set
            {
                this._HaveSelect = value;
                if (HaveSelect)
                {

                    onUpdateState(1, UIStateType.Show);

                }
                else
                {

                    onUpdateState(1, UIStateType.Hide);
                }
            }
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);
            _UserId = (int)info;
            if (_UserId == 0)
            {
                HaveSelect = true;
            }
            else
            {
                HaveSelect = false;
            }
        }


        /// <summary>
        /// Broadcasts this slot's id under the UI_SelectHelperUserId_EvilUserSlot event name.
        /// </summary>
        public void DoSelect()
        {
            UINotifyMgr.Broadcast<int>("UI_SelectHelperUserId_EvilUserSlot", _UserId);

        }
        /// <summary>
        /// Selects the slot only when the id equals its own. Any other id deselects it, so every
        /// slot holding the given id ends up selected.
        /// </summary>
        public void UpdateSelectedStatus(int UserId)
        {
            if (_UserId != UserId)
            {
                HaveSelect = false;
            }
            else
            {
                HaveSelect = true;
            }
        }
    }
    /// <summary>
    /// Helper-friend picker. It binds 0, 1, 2 to list 9 and 5, 6 to list 10, because the second
    /// loop stops before 7.
    /// </summary>
    public class UIBinderSelectHelperFriend : UIBinder
    {
        public UIBinderSelectHelperFriend(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        { 
        
        }

        string _StrongHelp
        {
            set { onUpdateTxt(1, value); }
        }
        string _NormalHelp
        {
            set { onUpdateTxt(5, value); }
        }
        string _SystemCommend
        {
            set { onUpdateTxt(7, value); }
        }
        string _MyFriend
        {
            set { onUpdateTxt(8, value); }
        }
        string _StrongCostIcon
        {
            set { onUpdateImg(2, value); }
        }
        string _StrongHard
        {
            set { onUpdateTxt(4, value); }
        }
        int _StrongCost
        {
            set { onUpdateTxt(3, value.ToString()); }
        }
        string _NormalHard
        {
            set { onUpdateTxt(6, value); }
        }

        public override void OnStart()
        {
            base.OnStart();
            _StrongHelp = DataParserHelper.getMessage(4621);
            _NormalHelp = DataParserHelper.getMessage(4622);
            _SystemCommend = DataParserHelper.getMessage(4623);
            _MyFriend = DataParserHelper.getMessage(4624);

            List<int> strongLst = new List<int>();
            for (int i = 0; i < 3; i++)
            {
                strongLst.Add(i);
            }
            onUpdateLst(9, strongLst);

            List<int> normalLst = new List<int>();
            for (int i = 5; i < 7; i ++)
            {
                normalLst.Add(i);
            }
            onUpdateLst(10, normalLst);
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        public void DoNormalHelp()
        {
        }

        public void DoStrongHelp()
        {
        }


        /// <summary>
        /// Writes literal labels with the id appended. For example, userid 7 gives "Strong Hard7"
        /// and "Normal Hard7".
        /// </summary>
        public void UpdateHard(int userid)
        {
            _StrongHard = "Strong Hard" + userid.ToString();
            _NormalHard = "Normal Hard" + userid.ToString();
        }

    }
    /// <summary>
    /// Chapter card. info is the chapter index as a boxed int.
    /// </summary>
    public class UIBinderItemChapter : UIBinder
    {
        private int ChapterIndex;
        private int LockKey;
        public UIBinderItemChapter(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        public override void OnStart(object info)
        {
            base.OnStart(info);
            ChapterIndex = (int)info;
            onUpdateImg(1, UIFeatureBattle.GetChapterImgStr(ChapterIndex));
            onUpdateState_ShowOrHide(6, false);
            // The unlock key is 300 plus the chapter index, so chapter 2 registers key 302 and
            // looks up "302".
            LockKey = 300 + ChapterIndex;
            UIFeatureUnlock.Add(LockKey, insID, 4, 5);
            // First branch: an unlock record exists and is disabled, so the card is disabled and
            // shows no progress. Second branch: the chapter is at or below the highest unlocked
            // index, so it shows progress. Otherwise the card is locked and shows message 4458.
            if (SystemUnlockManager.GetUnlock(LockKey.ToString()) != null && !SystemUnlockManager.GetUnlock(LockKey.ToString()).enable)
            {
                onUpdateState(3, UIStateType.Disable);
                onUpdateTxt(2, string.Empty);
            }
            else if (ChapterIndex <= UIFeatureBattle.GetUnLockedMaxChapterIndex())
            {
                onUpdateState_ShowOrHide(4, false);
                onUpdateState(3, UIStateType.Enable);
                stage_config config = UIFeatureBattle.GetCurrentStageConfig();
                float totalStageCount = UIFeatureBattle.GetOneChapterAllStageCountByChapterId(ChapterIndex);
                if (config != null)
                {
                    // The current chapter uses progress minus the chapter start plus 1. For
                    // example, start 11 and progress 13 give "3/N", and its marker widget 6 is
                    // shown.
                    if (config.chapter_id == ChapterIndex)
                    {
                        onUpdateState_ShowOrHide(6, true);
                        onUpdateTxt(2, (DataStorage.Instance.my_character_info.progress - UIFeatureBattle.GetChapterStartProgressNumByChapterId(ChapterIndex) + 1).ToString() + "/" + totalStageCount.ToString());
                    }
                    else if (DataStorage.Instance.my_character_statistic_info.stage_progress >= UIFeatureBattle.GetChapterStartProgressNumByChapterId(ChapterIndex) + totalStageCount - 1)
                    {
                        onUpdateTxt(2, totalStageCount.ToString() + "/" + totalStageCount.ToString());    
                    }
                    else
                    {
                        // Partly played chapter that is not current: stage_progress minus the
                        // start plus 1, over the total.
                        onUpdateTxt(2, (DataStorage.Instance.my_character_statistic_info.stage_progress - UIFeatureBattle.GetChapterStartProgressNumByChapterId(ChapterIndex) + 1).ToString() + "/" + totalStageCount.ToString());   
                    }
                }
                else
                {
                    // With no current stage config, every unlocked chapter shows zero progress.
                    onUpdateTxt(2, "0/" + totalStageCount.ToString());
                }

            }
            else
            {
                onUpdateState(3, UIStateType.Disable);
                onUpdateState_ShowOrHide(4, true);
                onUpdateTxt(2, string.Empty);
                onUpdateTxt(5, DataParserHelper.getMessage(4458));
            }
            


        }
        /// <summary>
        /// Sets ToPVEMain and closes PVEBigMain, then stores ChapterIndex in TD.val. The chapter id
        /// is written to TD before PVEMain is loaded.
        /// </summary>
        public void SelectChapter()
        {
            TD.val["ToPVEMain"] = true;
            UIHub.instance.CloseUI((int)UIPanelType.PVEBigMain);
            TD.val["ChapterId_InPVEMain"] = ChapterIndex;
            UIHub.instance.LoadUI((int)UIPanelType.PVEMain);
        }


    }
    /// <summary>
    /// Item binder that only runs the base OnStart with its info.
    /// </summary>
    public class UIBinderItemMapPVESword : UIBinder
    { 
        public UIBinderItemMapPVESword(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        public override void OnStart(object info)
        {
            base.OnStart(info);
        }
    }
}
