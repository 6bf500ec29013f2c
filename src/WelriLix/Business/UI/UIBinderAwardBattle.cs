/*
 * Drives the post-fight reward panel from data left for it in the shared `TD.obj` dictionary.
 * `OnStart` checks the handoff keys in a fixed else-if order: boss win, normal win, failure, then
 * arena. It takes the first bag found, removes its key so the data is used once, and fills reward
 * list slot 2 or the arena panel. A boss award pauses the game mode, and `OnEnd` later resumes it
 * and fires the boss-award-end trigger. The reward sound plays unless the
 * `Play_BGM_Level_Complete` flag in `TD.val` is set; in that case the flag is cleared instead.
 */
using System.Collections.Generic;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System.Collections;
using System;
using UnityEngine;
using GameSystem;
using Data = WelriLix.Module.Data;

/*
 * 胜利奖励界面
*/
namespace WelriLix.Business.UI
{

    public class UIBinderAwardBattle : UIBinder
    {
        /// <summary>
        /// Starts as an empty bag and is replaced by whichever handoff bag `OnStart` finds; the
        /// arena branch reads its `Items` directly.
        /// </summary>
        TempBag Bag=new TempBag();
        /// <summary>
        /// Set only in the boss branch, so `OnEnd` resumes the game and fires the boss trigger only
        /// for panels that paused it, then resets the flag.
        /// </summary>
        bool isBossAward = false;
        //竞技场奖励
        private string _ArenaLevelIcon { set { onUpdateImg(5,value); } }                 //当前段位等级
        private string _ArenaLevel { set { onUpdateTxt(6, value); } }                    //当前段位等级
        private string _ArenaScore { set { onUpdateTxt(8, value); } }                    //当前段位积分/升段积分

        /// <summary>
        /// The title and the added-score setters each write the same text into two slots, 9/16 and
        /// 10/17.
        /// </summary>
        private string _SuccessTitle { set { onUpdateTxt(9, value); onUpdateTxt(16, value); } }                      //胜利标题
        private string _SuccessAddScore { set { onUpdateTxt(10, value); onUpdateTxt(17, value); } }                 //胜利加分数
        private string _ArenaCurrcyIcon { set { onUpdateImg(12, value); } }             //竞技场货币ICON
        /// <summary>
        /// The count is followed by the name of item 6; for example 50 becomes "50" plus that name.
        /// </summary>
        private int _ArenaSuccessAddCurrcy { set { onUpdateTxt(11, value + UIFeatureCommon.GetItemName(6)); } }     //竞技场货币获得数量

        public UIBinderAwardBattle(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        public override void OnStart()
        {
            base.OnStart();


            this.onUpdateName(3, DataParserHelper.getMessage(4015));
            this.onUpdateName(13, DataParserHelper.getMessage(4015));

            // Both result groups start hidden and only the branch that matches shows one, so with
            // no handoff key neither group appears.
            this.onUpdateState(1, UIStateType.Hide);
            this.onUpdateState(4, UIStateType.Hide);


            // Default sound for the plain reward branches; the arena branch switches it to the
            // arena reward sound.
            UIFmodEventEnum mUIFmodEvent = UIFmodEventEnum.UI_FMODEVENT_REWARD;

            // Because the keys are chained with else-if, if several are present only the first is
            // consumed and the others stay in `TD.obj`.
            if (true == Data.TD.obj.ContainsKey("TempBag_INCOME_FightSuccess_Boss"))
            {
                isBossAward = true;
                // Pairs with `GameResume` in `OnEnd`; the game stays paused for as long as this
                // panel is alive.
                GameRoot.Instance.CurrentGameMode.GamePause();
                this.onUpdateState(1, UIStateType.Show);
                Bag = (TempBag)WelriLix.Module.Data.TD.obj["TempBag_INCOME_FightSuccess_Boss"];
                // The key is removed right after it is read, so opening the panel again without
                // new data matches no branch and shows an empty panel.
                Data.TD.obj.Remove("TempBag_INCOME_FightSuccess_Boss");
                List<Item> itemList = UIFeatureCommon.GetTempBagItemList(Bag);
                this.onUpdateLst(2, itemList);
            }
            else if (true == Data.TD.obj.ContainsKey("TempBag_INCOME_FightSuccess"))
            {
                this.onUpdateState(1, UIStateType.Show);
                Bag = (TempBag)WelriLix.Module.Data.TD.obj["TempBag_INCOME_FightSuccess"];
                Data.TD.obj.Remove("TempBag_INCOME_FightSuccess");
                List<Item> itemList = UIFeatureCommon.GetTempBagItemList(Bag);
                this.onUpdateLst(2, itemList);
            }
            else if (true == Data.TD.obj.ContainsKey("TempBag_INCOME_FightFailed"))
            {
                this.onUpdateState(1, UIStateType.Show);
                Bag = (TempBag)WelriLix.Module.Data.TD.obj["TempBag_INCOME_FightFailed"];
                Data.TD.obj.Remove("TempBag_INCOME_FightFailed");
                List<Item> itemList = UIFeatureCommon.GetTempBagItemList(Bag);
                this.onUpdateLst(2, itemList);
            }
            else if (true == Data.TD.obj.ContainsKey("ArenaChallengeInfo_InArena"))//竞技场获取到了挑战信息info  原始数据存于DataStorage.Instance.my_character_challenge_info
            {
                mUIFmodEvent = UIFmodEventEnum.UI_FMODEVENT_ARENA_REWARD;

                character_challenge_info ladder_info = (character_challenge_info)Data.TD.obj["ArenaChallengeInfo_InArena"];

                this.onUpdateState(4, UIStateType.Show);

                // If arena info exists but no arena bag, panel 4 is shown with none of its values
                // filled; the info key is still removed below.
                if (true == Data.TD.obj.ContainsKey("TempBag_InFightArena_InArena"))
                {
                    Bag = (TempBag)WelriLix.Module.Data.TD.obj["TempBag_InFightArena_InArena"];
                    Data.TD.obj.Remove("TempBag_InFightArena_InArena");

                    _ArenaLevelIcon = UIFeatureArena.GetArenaLevelGroupIcon(DataStorage.Instance.my_character_challenge_info.ladder_level);
                    _ArenaLevel = UIFeatureArena.GetArenaLevelGroup(DataStorage.Instance.my_character_challenge_info.ladder_level);

                    // Score needed for the next rank at the player's current ladder level, read
                    // from `DataStorage` rather than from the bag.
                    int needScore = UIFeatureArena.GetArenaUpCurrentLevelNeedScore(DataStorage.Instance.my_character_challenge_info.ladder_level);
                    int addScore = 0;
                    int addSilver = 0;
                    // Scans every bag item; if an id appears more than once the last stack wins,
                    // and an id that is missing leaves its total at 0.
                    for (int i = 0; i < Bag.Items.Count; i++)
                    {
                        if (Bag.Items[i].Id == 116)
                            addScore = Bag.Items[i].Stack;
                        if (Bag.Items[i].Id == 6)
                            addSilver = Bag.Items[i].Stack;
                    }
                    int score = DataStorage.Instance.my_character_challenge_info.ladder_score;
                    // Bar and label share the same numbers; for example score 350 and need 500
                    // fill the bar to 70% and show "350/500".
                    onUpdateProgress(7, score, needScore);
                    _ArenaScore = score + "/" + needScore;             //当前段位积分/升段积分
                    _SuccessTitle = DataParserHelper.getMessage(4144); //胜利标题
                    string temp = DataParserHelper.getMessage(4145);
                    // With `addScore` 100 the "%num%" placeholder becomes "100".
                    temp = temp.Replace("%num%", addScore.ToString());
                    _SuccessAddScore = temp;                            //胜利加分数   +100积分
                    _ArenaCurrcyIcon = UIFeatureCommon.GetItemIcon(6);              //货币图标
                    _ArenaSuccessAddCurrcy = addSilver;                                   //胜利获得货币
                    // Slot 14 shows when currency was earned and slot 15 when none was, so exactly
                    // one of them is visible.
                    this.onUpdateState_ShowOrHide(14, (addSilver != 0 ? true : false));
                    this.onUpdateState_ShowOrHide(15, (addSilver == 0 ? true : false));
                }

                // Removed whether or not the arena bag existed, so stale arena info never carries
                // over to a later opening.
                WelriLix.Module.Data.TD.obj.Remove("ArenaChallengeInfo_InArena");

            }

            // A true flag makes this opening skip the sound and clear the flag, so the skip
            // happens only once; a missing or false flag plays the chosen sound.
            if (true == WelriLix.Module.Data.TD.val.ContainsKey("Play_BGM_Level_Complete") && (bool)WelriLix.Module.Data.TD.val["Play_BGM_Level_Complete"] == true)
            {
                WelriLix.Module.Data.TD.val["Play_BGM_Level_Complete"] = false;//只播一次
            }
            else
            {
                AudioManager.Instance.PlayUISE(mUIFmodEvent);
            }


        }


        /// <summary>
        /// When the panel holder still exists, the reward list's animation interval is reset before
        /// the base close and the `UIHub` close run.
        /// </summary>
        public override void OnBtnClose()
        {

            if (UIHub.instance.GetHolder(this.insID) != null)
            {
                UIList lstReward = UIHub.instance.GetHolder(this.insID).GetObj(2).GetComponent<UIList>();
                if (lstReward != null)
                {
                    lstReward.UpdateAnimationInterval();
                }
            }


            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);

        }

        public void OnBtnSkip()
        {
            // Jumps the panel's open animation and the reward list's item animations straight to
            // their end state.
            UIStateAnimator anim = UIHub.instance.GetHolder(this.insID).gameObject.GetComponent<UIStateAnimator>();
            if (anim != null)
            {
                anim.Skip(UIStateType.Open);
            }
            UIList lstReward = UIHub.instance.GetHolder(this.insID).GetObj(2).GetComponent<UIList>();
            if (lstReward != null)
            {
                lstReward.SkipItemsAnimation(UIStateType.Open);
            }
        }

        public override void OnEnd()
        {
            // Runs after the base end so the game resumes and the trigger fires only once the
            // panel has finished ending.
            base.OnEnd();

        if(isBossAward){
            isBossAward = false;
            GameRoot.Instance.CurrentGameMode.GameResume();
            GameRoot.Instance.CurrentGameMode.TriggerOnBossAwardEnd();
        }
        }
    }
}
