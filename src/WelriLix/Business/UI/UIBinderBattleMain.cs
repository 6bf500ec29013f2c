/*
 * Drives the battle main panel: on start it fills labels, skill slots, stage info and the chat
 * strip, and subscribes to three game notifications whose handlers decide whether the fight-boss
 * button shows. A battle start in a non-boss single-player fight arms a two-second timer under the
 * key "ui_battle_fightBossButton". When it fires, the panel shows either element 5 or the boss
 * button; every other path clears that timer and hides the button. isFightBossBtnActive is the
 * shared flag read by the guide condition registered in OnStart. OnStart and OnEnd must pair,
 * since OnEnd removes the notifications and the timer.
 */
using System;
using System.Collections.Generic;
using GameSystem;
using GameSystem.SkillSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Guide;
using UnityEngine;
using WelriLix.Module.Data;
using WelriLix.Util.Timers;

namespace WelriLix.Business.UI
{
    public class UIBinderBattleMain : UIBinder
    {
        #region value

        /// <summary>
        /// Backing field for skillList; write it through the setter so the auto button and the list
        /// element refresh.
        /// </summary>
        private List<Skill> _skillList;

        /// <summary>
        /// Reused buffer: UpdateMapSkills clears and refills it, then assigns this same instance to
        /// skillList, so _skillList and skills end up as one list object.
        /// </summary>
        List<Skill> skills = new List<Skill>();
        /// <summary>
        /// Chat tab shown: 0 is the first tab name set in OnStart and 1 the second; UpdateChats
        /// shows nothing new for other values.
        /// </summary>
        int tab_index;
        /// <summary>
        /// Height of element 19 measured in OnStart; UpdateChats subtracts it from the list height.
        /// It stays 0 when the chat strip is force-hidden or the object is missing.
        /// </summary>
        float scroll_chats_height;
        bool isFightBossBtnActive = false;
        /// <summary>
        /// Set only by UpdateStageInfo, and only when the stage key exists in the config table.
        /// </summary>
        stage_config curStage;
        /// <summary>
        /// Seconds; converted to milliseconds for the timer, so 2f becomes 2000.
        /// </summary>
        readonly float battleBeginDelayShowFightBossBtn = 2f;

        #endregion //value

        #region get,set

        private List<Skill> skillList
        {
            get
            {
                return _skillList;
            }
            set
            {
                // Stored before UpdateAutoBtn runs, because that method reads Count back through
                // the getter; a null value would fail there.
                _skillList = value;
                UpdateAutoBtn();
                // Pushes the new skills to list element 1, which builds one
                // UIBinderItemSkillBattle entry per skill.
                this.onUpdateLst<Skill>(1, value);
            }
        }
        #endregion //get,set

        #region life

        public UIBinderBattleMain(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();

            this.onUpdateState_ShowOrHide(6, false);
            this.onUpdateTxt(12, DataParserHelper.getMessage(10041));

            // Skill slots are filled only when an equip bag is active; otherwise the list and auto
            // button keep their current state.
            if (PlayerManager.Instance.player.SkillMgr.activeEquipBag != null) ServerUpdateSkillSlots();

            this.UpdateStageInfo();

            // Also cancels any pending delayed-show timer left from a previous session.
            this.SetFightBossBtnActive(false);//默认隐藏挑战BOSS按钮     
            this.onUpdateState(5, UIStateType.Hide);

            //设置新手引导挑战boss条件，可挑战boss时才会弹出挑战boss按钮
            Module_Guide.instance.RegisterEvt("Guide_BattleMain_FightBoss", this.TriggerGuideCondition);

            // The top stage counts as reached only when both stage_progress and progress are at or
            // above max_stage_level. For example, progress 50 with stage_progress 49 against a max
            // of 50 still takes the else branch. SetFightBossBtnActive repeats the same test.
            if (DataStorage.Instance.my_character_statistic_info.stage_progress >= PrototypeStorage.Instance.s_battle_setting.max_stage_level
                && DataStorage.Instance.my_character_info.progress >= PrototypeStorage.Instance.s_battle_setting.max_stage_level)
            {
                this.onUpdateName(4, DataParserHelper.getMessage(10001));
                this.onUpdateState(4, UIStateType.Disable);
                this.onUpdateState(8, UIStateType.Hide);
            }
            else
            {
                this.onUpdateName(4, DataParserHelper.getMessage(4339));
                this.onUpdateState(4, UIStateType.Enable);
                this.onUpdateState(8, UIStateType.Show);
            }
            this.onUpdateName(5, DataParserHelper.getMessage(4617));

            // Each registration here has a matching Remove in OnEnd.
            UINotifyMgr.Register(this.OnChallengeBoss, "game_challenge_boss");
            UINotifyMgr.Register(this.OnGameOverCallback, "game_game_over");
            UINotifyMgr.Register<GameBattleEventArgs>(this.OnBattleBeginCallback, "game_battle_begin");

            // forceHide is true only when an unlock record exists and is disabled; a null record
            // leaves the chat strip visible.
            var unlock = SystemUnlockManager.GetUnlock("44");
            bool forceHide = false;
            if (unlock != null) if (!unlock.enable) forceHide = true;
            if (forceHide)
            {
                // Layout without chat: elements 17 and 18 sit at y -120 and 129, against -100 and
                // 250 when chat is shown.
                onUpdatePos(17, new Vector2(-60f, -120f));
                onUpdatePos(18, Vector2.up * 129);
                onUpdateState_ShowOrHide(14, false);
                onUpdateState_ShowOrHide(13, false);
            }
            else
            {
                // Measured once here, before any chat list is pushed, so later list growth is
                // offset relative to this height.
                var go = UILinker.instance.GetGameObject(insID, 19);
                if (go != null)
                    scroll_chats_height = go.GetComponent<RectTransform>().rect.height;

                onUpdatePos(17, new Vector2(-60f, -100f));
                onUpdatePos(18, Vector2.up * 250);

                this.onUpdateGroupNames(15, new List<string>
                {
                DataParserHelper.getMessage(10062),//世界
                DataParserHelper.getMessage(10063),//公会
                });
                // Starts on the first tab, then collapses the strip so only element 13 is visible.
                tab_index = 0;
                this.onUpdateGroupIdx(15, tab_index);

                this.Hide_ShortChat();
            }
        }

        /// <summary>
        /// 时候显示关卡挑战boss按钮
        /// </summary>
        /// <param name="isActive">是否激活</param>
        private void SetFightBossBtnActive(bool isActive)
        {
            this.isFightBossBtnActive = isActive;

            // Element 5 is hidden only when deactivating; callers that activate set element 5
            // themselves.
            if (isFightBossBtnActive == false)
                onUpdateState(5, UIStateType.Hide);

            // Any state change cancels a pending delayed show, so a late timer cannot re-show a
            // button that was just hidden.
            if (TimeWatcher.instance.ContainKey("ui_battle_fightBossButton"))
                TimeWatcher.instance.RemoveWatcher("ui_battle_fightBossButton");

            this.onUpdateState_ShowOrHide(4, isFightBossBtnActive);

            // At the top stage the button shows but is disabled and element 8 is hidden. Enable
            // and Disable are applied only while the button is active; element 8 is updated in
            // both cases.
            if (DataStorage.Instance.my_character_statistic_info.stage_progress >= PrototypeStorage.Instance.s_battle_setting.max_stage_level
                && DataStorage.Instance.my_character_info.progress >= PrototypeStorage.Instance.s_battle_setting.max_stage_level)
            {
                if (isFightBossBtnActive)
                    onUpdateState(4, UIStateType.Disable);
                onUpdateState(8, UIStateType.Hide);
            }
            else
            {
                if (isFightBossBtnActive)
                    onUpdateState(4, UIStateType.Enable);
                onUpdateState(8, UIStateType.Show);
            }

            if (isFightBossBtnActive)
            {
                // Fired only on activation; the guide checks TriggerGuideCondition, which reads
                // the flag set just above.
                Module_Guide.instance.TriggerEvt("Guide_BattleMain_FightBoss");
            }
        }

        /// <summary>
        /// 新手引导：设置挑战boss条件
        /// </summary>
        /// <returns></returns>
        private bool TriggerGuideCondition()
        {
            return this.isFightBossBtnActive;
        }


        public void QuickHide()
        {
            // Jumps the panel's animator straight to the hidden state; the call does nothing when
            // the holder has no UIStateAnimator.
            var animator = UIHub.instance.GetHolder(insID).gameObject.GetComponent<UIStateAnimator>();
            if (animator != null)
                animator.Skip(UIStateType.Hide);
        }

        public override void OnEnd()
        {
            base.OnEnd();
            UINotifyMgr.Remove<GameBattleEventArgs>(this.OnBattleBeginCallback);
            UINotifyMgr.Remove(this.OnChallengeBoss);
            UINotifyMgr.Remove(this.OnGameOverCallback);

            // Removing the timer here stops its callback from touching the panel after it has
            // ended.
            if (TimeWatcher.instance.ContainKey("ui_battle_fightBossButton"))
                TimeWatcher.instance.RemoveWatcher("ui_battle_fightBossButton");

            this.isFightBossBtnActive = false;
        }

        #endregion

        #region battle callback

        private void OnBattleBeginCallback(GameBattleEventArgs args)
        {
            // A delayed show needs all three conditions: a non-boss battle, single-player mode,
            // and no pending switch to ChallengeBoss. Any other battle start hides the button at
            // once.
            if (args.IsBoss == false &&
                GameRoot.Instance.CurrentGameMode.ModeType == GameModeType.Singleplay &&
                BattleManager.Instance.NextGameMode != GameModeType.ChallengeBoss)
            {
                // Removing before adding keeps at most one pending timer under this key when
                // battles start in quick succession.
                if (TimeWatcher.instance.ContainKey("ui_battle_fightBossButton"))
                    TimeWatcher.instance.RemoveWatcher("ui_battle_fightBossButton");

                TimeWatcher.instance.AddWatcher(
                    "ui_battle_fightBossButton",
                    (uint)(this.battleBeginDelayShowFightBossBtn * 1000),
                    false,
                    () =>
                    {
                        // The callback drops its own key first, so a later ContainKey check does
                        // not find a finished timer.
                        if (TimeWatcher.instance.ContainKey("ui_battle_fightBossButton"))
                            TimeWatcher.instance.RemoveWatcher("ui_battle_fightBossButton");
                        // With no CutSceneManager only a warning is logged, and the button and
                        // element 5 keep their current state.
                        if (CutSceneManager.Instance == null)
                        {
                            Debug.LogWarning("!!!!!!!!!!!!!!! CutSceneManager instance is null");
                        }
                        else
                        {
                            // A pending cutscene hides the boss button and shows element 5
                            // instead; clicking it runs OnClickCutscene, which then enables the
                            // button.
                            if (UIFeatureCommon.HaveNewCutScene())
                            {
                                this.SetFightBossBtnActive(false);
                                onUpdateState(5, UIStateType.Show);
                            }
                            else
                            {
                                this.SetFightBossBtnActive(true);
                                onUpdateState(5, UIStateType.Hide);
                            }
                        }
                    },
                    true);
            }
            else
            {
                this.SetFightBossBtnActive(false);

                onUpdateState(5, UIStateType.Hide);
            }
        }

        private void OnChallengeBoss()
        {
            this.SetFightBossBtnActive(false);
        }

        private void OnGameOverCallback()
        {
            this.SetFightBossBtnActive(false);
        }



        /// <summary>
        /// The guide step advances before the fight starts, then the button is hidden so it cannot
        /// be pressed twice.
        /// </summary>
        public void OnClickFightBoss()
        {
            Module_Guide.instance.GoNext(UIPanelType.BattleMain.ToString(), "ButtonFightBoss");//新手引导
            GameModeSingleplay.Instance.FightBoss();
            this.SetFightBossBtnActive(false);
        }

        public void OnClickCutscene()
        {
            // Plays the level-start cutscene, then swaps element 5 for the boss button.
            GameModeSingleplay.Instance.TriggerOnLevelStartCutscene();
            this.onUpdateState(5, UIStateType.Hide);
            this.SetFightBossBtnActive(true);//显示挑战Boss按钮
        }

        #endregion

        #region chats

        public void Show_ShortChat()
        {
            // Enters the recommended room before element 14 is shown.
            int roomId = UIFeatureChat.GetRecommondRoom();
            UIFeatureChat.EnterRoom(roomId);
            onUpdateState_ShowOrHide(14, true);
            onUpdateState_ShowOrHide(13, false);
        }

        public void Hide_ShortChat()
        {
            onUpdateState_ShowOrHide(14, false);
            onUpdateState_ShowOrHide(13, true);
        }

        public void Expand_ShortChat()
        {
            UIHub.instance.LoadUI(UIPanelType.ChatMain);
        }

        public void SelectTab(int index)
        {
            // Reselecting the current tab returns without refreshing the list.
            if (tab_index == index) return;
            tab_index = index;

            UpdateChats();
        }

        public void UpdateChats()
        {
            // Stays 0 when element 16 has no object, which offsets the list by
            // -scroll_chats_height.
            float height = 0;
            switch (tab_index)
            {
                case 0:
                    // Only the world tab asks for new messages before pushing its list; the guild
                    // tab pushes its cached list as is.
                    UIFeatureChat.Server_NewMessage(0);
                    this.onUpdateLst(16, UIFeatureChat.allworldmessageInfo);
                    break;
                case 1:
                    this.onUpdateLst(16, UIFeatureChat.allGuildmessageInfo);
                    break;
            }

            var go = UILinker.instance.GetGameObject(insID, 16);
            if (go != null)
                height = go.GetComponent<RectTransform>().rect.height;

            // Offsets the list up by how much it exceeds the strip height measured at start. For
            // example, a list height of 600 and a strip height of 400 give y = 200.
            onUpdatePos(16, Vector2.up * (height - scroll_chats_height));
        }

        #endregion

        #region update func

        public void UpdateStageInfo()
        {
            // When the current stage id is not in the config, curStage and element 3 are left
            // unchanged and the guide check is skipped.
            if (PrototypeStorage.Instance.dict_stage_config.ContainsKey(DataStorage.Instance.my_character_info.stage))
            {
                curStage = PrototypeStorage.Instance.dict_stage_config[DataStorage.Instance.my_character_info.stage];
                this.onUpdateSonItem(3, curStage);
                UIScene_Lobby.instance.CheckGuide4EquipSkill();
            }
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
            // The equip-skill guide check also runs on every update, not only after a stage
            // change.
            UIScene_Lobby.instance.CheckGuide4EquipSkill();
        }

        public void ServerUpdateSkillSlots()
        {
            if (PlayerManager.Instance.player.SkillMgr.activeEquipBag == null) return;

            // Only PVE and PVP bags are mapped; any other active bag type leaves skillList
            // unchanged.
            if (PlayerManager.Instance.player.SkillMgr.activeEquipBag.Type == SkillCollectionType.PVESkillBag)
            {
                PVESkillBag bag = PlayerManager.Instance.player.SkillMgr.GetSkillBag<PVESkillBag>(SkillCollectionType.PVESkillBag);
                UpdateMapSkills(bag);
            }
            else if (PlayerManager.Instance.player.SkillMgr.activeEquipBag.Type == SkillCollectionType.PVPSkillBag)
            {
                PVPSkillBag bag = PlayerManager.Instance.player.SkillMgr.GetSkillBag<PVPSkillBag>(SkillCollectionType.PVPSkillBag);
                UpdateMapSkills(bag);
            }
        }

        public void UpdateMapSkills(EquipableSkillBag bag)
        {
            skills.Clear();
            // Reads slots 1 to 4 and skips empty ones, so the list is compacted. For example, if
            // only slots 1 and 3 hold skills, the list has 2 entries in slot order.
            for (int i = 1; i < 5; i++)
            {
                var skill = bag.GetSkillBySlot(i);
                if (skill != null) skills.Add(skill);
            }
            // Assigning the same instance still runs the setter, so the UI refreshes on every
            // call.
            skillList = skills;
        }

        private void UpdateAutoBtn()
        {
            if (skillList.Count > 0)
            {
                this.onUpdateState(2, UIStateType.Show);
                // The button rises 110 per extra skill above 355: 1 skill gives y 355, and 4
                // skills give 355 + 3 × 110 = 685.
                this.onUpdatePos(2, new Vector2(0, 355f + (skillList.Count - 1) * 110f));
            }
            else
            {
                this.onUpdateState(2, UIStateType.Hide);
            }
        }



        #endregion

        #region
        public void showArenaAward(BattleResultType result)
        {
            // A win opens the award panel. Any other result shows a tip, opens the power-up panel
            // and drops the stored arena entry from TD.obj if it is present.
            if (result == BattleResultType.Win)
            {
                UIHub.instance.LoadUI(UIPanelType.AwardBattle);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4359), String.Empty, 400f);
                UIFeatureCommon.LoadBattlePowerUpPanel();
                if (TD.obj.ContainsKey("ArenaChallengeInfo_InArena"))
                {
                    TD.obj.Remove("ArenaChallengeInfo_InArena");
                }
            }
        }

        public void ShowOffineLineInCome()
        {
            bool haveSysMail = false;
            // The startup-mail key is only checked here, not removed. When it is set, the web view
            // closes first and the system mail opens after the offline award panel loads.
            if (TD.val.ContainsKey("StartUpHaveSystemMailToShow"))
            {
                UIHub.instance.CloseUI(UIPanelType.WebView);
                haveSysMail = true;
            }
            UIHub.instance.LoadUI(UIPanelType.OffLineAward);
            if (haveSysMail)
            {
                UIFeatureMail.ShowSysMail();
            }
        }
        public void SetSkillComboState(int skillID, bool isActive)
        {
        }
        #endregion
        #region
        public void ShowNextStageNotify(GameModeType gameMode, int stageId)
        {
            onUpdateState_ShowOrHide(6, true);
            // The notice text is message 4989 followed directly by the stage description, with no
            // separator added.
            onUpdateTxt(7, DataParserHelper.getMessage(4989) + UIFeatureMap_Comn.GetStageDesc(gameMode, stageId));
        }

        public void HideNextStageNotify()
        {
            onUpdateState_ShowOrHide(6, false);
        }
        #endregion
    }


}
