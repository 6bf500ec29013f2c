/*
 * Manages the main panel's secondary buttons. OnStart registers three feature unlocks and four
 * UIFeatureNew badges, names the six grouped buttons, sets the gift button label, and calls
 * QuickHide on each BattleMain binder returned by UIHub. CheckSubMenu maps a button index to a
 * panel load, sometimes with a request first. OnEnd removes the four badge registrations with the
 * same key, slot and flag arguments used in OnStart.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderMajorMain : UIBinder
    {
        string _MajorActivitKey = "1005";
        string _MajorSignKey = "1006";
        string _MajorRankKey = "1025";
        string _StoryMapKey = "1041";

        static Action<UIBinderBattleMain> bpa;

        /// <summary>
        /// UIBinderMajorMain Constructor
        /// </summary>
        /// <param name="uiPanelType">UI panel type</param>
        /// <param name="instanceID">Instance id</param>
        public UIBinderMajorMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        public override void OnStart()
        {
            base.OnStart();
            // Unlock entries use the slot pairs 38 and 39, 40 and 41, and 44 and 45. OnEnd does
            // not touch them.
            UIFeatureUnlock.Add((int)SwitchType.Switch_Setting, insID, 38, 39, -1);
            UIFeatureUnlock.Add((int)SwitchType.Switch_Gift, insID, 40, 41, -1);
            UIFeatureUnlock.Add((int)SwitchType.Switch_Activit, insID, 44, 45, -1);
            UIFeatureNew.instance.Add(_MajorActivitKey, insID, 5, false);
            UIFeatureNew.instance.Add(_MajorSignKey, insID, 6, false);
            UIFeatureNew.instance.Add(_MajorRankKey, insID, 14, false);
            UIFeatureNew.instance.Add(_StoryMapKey, insID, 43, false);
            onUpdateGroupNames(1, new List<string>() { DataParserHelper.getMessage((int)LocalText.MajorMain_Sign)
            , DataParserHelper.getMessage((int)LocalText.MajorMain_Rank), DataParserHelper.getMessage((int)LocalText.MajorMain_Activity)
            , DataParserHelper.getMessage((int)LocalText.MajorMain_Story), DataParserHelper.getMessage((int)LocalText.MajorMain_Help)
            , DataParserHelper.getMessage((int)LocalText.MajorMain_Exit) });
            onUpdateName(46, DataParserHelper.getMessage((int)LocalText.MajorMan_Gift));
            // Every binder that GetBinders returns for BattleMain is hidden through QuickHide.
            UIHub.instance.GetBinders<UIBinderBattleMain>(UIPanelType.BattleMain).ForEach(i =>
            {
                i.QuickHide();
            });
        }
        //各按钮
        public void CheckSubMenu(int idx)
        {
            // Indices outside 0 to 5 do nothing.
            switch (idx)
            {
                case 0://签到
                    UIHub.instance.LoadUI(UIPanelType.SignMain);
                    break;
                case 1://排行
                    // Requests the character leaderboard with arguments 0 and 100 before RankMain
                    // is loaded.
                    Protocol_utility.GetTopLeaderBoard((int)GameSystem.RankBoardType.Character, 0, 100);
                    UIHub.instance.LoadUI(UIPanelType.RankMain);
                    break;
                case 2://活动
                    // Activity broadcasts UpdateTipsManager and requests the activity_config
                    // storage before ActivityMain is loaded.
                    UINotifyMgr.Broadcast("UpdateTipsManager", string.Empty);
                    Protocol_prototype.GetPrototypeStorage("activity_config");
                    UIHub.instance.LoadUI(UIPanelType.ActivityMain);
                    break;
                case 3://设置
                    UIHub.instance.LoadUI(UIPanelType.Setting);
                    break;
                case 4://礼品码
                    UIHub.instance.LoadUI(UIPanelType.GiftPack);
                    break;
                case 5://退出
                    // Exit shows a notify dialog with one confirm button and a null callback.
                    UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage((int)LocalText.Tips_Exit_notify)
                        , new Dictionary<UIEnum_CheckDlgBtnType, string>() { { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage((int)LocalText.Button_Exit) } }, null);
                    break;
            }
        }
        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(_MajorActivitKey, insID, 5, false);
            UIFeatureNew.instance.Remove(_MajorSignKey, insID, 6, false);
            UIFeatureNew.instance.Remove(_MajorRankKey, insID, 14, false);
            UIFeatureNew.instance.Remove(_StoryMapKey, insID, 43, false);
        }
    }
}
