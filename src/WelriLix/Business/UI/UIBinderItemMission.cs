/*
 * Shows one mission row in a panel, bound to either a Quest or a CommonObjective passed to
 * OnStart. Values flow through property setters that push text, images, states and progress into
 * numbered slots of the panel, so assigning a property is what redraws it. The Missionstatus
 * setter reads the two condition counters, so callers set those counters before the status;
 * OnStart, UpdateTaskinfo and UpdateMission all keep that order. OnUpdate drives a timed pivot
 * slide for quests flagged to move up, and the button handlers send completion requests or jump to
 * the quest's related panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using WelriLix.Module.UI;
using WelriLix.Module.Data;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
    public class UIBinderItemMission : UIBinder
    {
        public UIBinderItemMission(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        /// <summary>
        /// Write-only; each assignment sends the icon name to image slot 1, so a later assignment
        /// in OnStart replaces an earlier one.
        /// </summary>
        string _Icon { set { onUpdateImg(1, value);} }

        ItemQualityType _Quality;
        /// <summary>
        /// Stores the quality and draws the image that GetQualityImg returns for it into image slot
        /// 2; UpdateTaskinfo assigns ItemQualityType.None here for objectives.
        /// </summary>
        ItemQualityType Quality { get { return _Quality; } set { _Quality = value; onUpdateImg(2, UIFeatureCommon.GetQualityImg(_Quality)); } }

        string _MissionTxt { set { onUpdateTxt(3, value); } }

        string _CompleteDes;
        string CompleteDes { get { return _CompleteDes; } set { _CompleteDes = value; onUpdateTxt(4, value); } }

        string _AwardDes;
        string AwardDes { get { return _AwardDes; } set { _AwardDes = value; onUpdateTxt(5, value); } }

        UIEnum_Missionstatus _Missionstatus;
        UIEnum_Missionstatus Missionstatus
        {
            get { return _Missionstatus; }
            set
            {
                _Missionstatus = value;

                // The label is capped at the total while the progress bar gets the raw count, so 5
                // finished of 3 shows "3/3" and 2 of 3 shows "2/3".
                int shownCount = _FinishedConditionNum < _AllMissionConditionNum ? _FinishedConditionNum : _AllMissionConditionNum;
                onUpdateTxt(10, shownCount + "/" + _AllMissionConditionNum);
                onUpdateTxt(19, DataParserHelper.getMessage(4459) + shownCount + "/" + _AllMissionConditionNum);
                onUpdateProgress(11, _FinishedConditionNum, _AllMissionConditionNum);

                // Each case sets its own mix of slots 6, 8, 12, 14 and 16; a status not listed
                // leaves those slots as they were and only the counters above change. Ing and G0
                // write slot 9's label, while Reward and Done write slot 7's.
                switch (_Missionstatus)
                {
                    case UIEnum_Missionstatus.Ing:
                        onUpdateState(6, UIStateType.Hide);
                        onUpdateState(8, UIStateType.Show);
                        // Slot 8 is shown but disabled while in progress; the G0 case shows it
                        // enabled instead.
                        onUpdateState(8, UIStateType.Disable);
                        onUpdateTxt(16, DataParserHelper.getMessage(4285));
        onUpdateState(16, UIStateType.Show);
                        onUpdateTxt(15, DataParserHelper.getMessage(4286));
                        onUpdateState(14, UIStateType.Hide);
                        onUpdateState(12, UIStateType.Hide);
                        onUpdateTxt(9, DataParserHelper.getMessage(4190));
                        break;
                    case UIEnum_Missionstatus.G0:
                        onUpdateState(6, UIStateType.Hide);
                        onUpdateState(8, UIStateType.Show);
                        onUpdateState(8, UIStateType.Enable);
                        onUpdateState(12, UIStateType.Hide);
                        onUpdateState(16, UIStateType.Hide);
                        onUpdateState(14, UIStateType.Hide);
                        onUpdateTxt(9, DataParserHelper.getMessage(4191));
                        break;
                    case UIEnum_Missionstatus.Reward:
                        // Slot 6 is the control that GetMissionAward disables after sending its
                        // request; assigning Reward again enables it.
                        onUpdateState(6, UIStateType.Show);
                        onUpdateState(6, UIStateType.Enable);
                        onUpdateState(8, UIStateType.Hide);
                        onUpdateState(12, UIStateType.Hide);
                        onUpdateState(16, UIStateType.Hide);
                        onUpdateState(14, UIStateType.Hide);
                        onUpdateTxt(7, DataParserHelper.getMessage(4192));
                        break;
                    case UIEnum_Missionstatus.Done:
                        onUpdateState(8, UIStateType.Hide);
                        onUpdateState(6, UIStateType.Hide);
                        onUpdateState(12, UIStateType.Show);
        onUpdateState(16, UIStateType.Hide);
                        onUpdateTxt(15, DataParserHelper.getMessage(4286));
                        onUpdateState(14, UIStateType.Show);
                        onUpdateTxt(7, DataParserHelper.getMessage(4193));
                        break;
                }
            }
        }

        /// <summary>
        /// Finished and total condition counts, read by the Missionstatus setter, so they must be
        /// assigned before it.
        /// </summary>
        int _FinishedConditionNum;
        int _AllMissionConditionNum;

        /// <summary>
        /// Both are set from the same OnStart argument with as-casts, so a type mismatch leaves the
        /// field null; the quest is checked before the objective wherever both are used.
        /// </summary>
        Quest _quest;
        CommonObjective _objective;

        public override void OnStart(object info)
        {
            base.OnStart(info);
            onUpdateTxt(23, DataParserHelper.getMessage(4193));
            onUpdateTxt(13, DataParserHelper.getMessage(4334));
            // Slots 6 and 8 start hidden, so nothing shows before a status is applied; an info of
            // neither type leaves them hidden.
            onUpdateState(6, UIStateType.Hide);
            onUpdateState(8, UIStateType.Hide);
            
            // The RectTransform of holder object 24 is looked up once and reused by OnUpdate; the
            // null check skips the lookup when OnStart runs again on the same binder.
            if (_moveRt == null)
            {
                GameObject moveObj = UIHub.instance.GetHolder(insID).GetObj(24);
                if (moveObj != null)
                {
                    _moveRt = moveObj.GetComponent<RectTransform>();
                }
            }

            // A null info returns after the fixed labels and before _quest and _objective are
            // assigned.
            if(info == null){
                Debug.LogError("quest/objective data is missing!");
                return;
            }
            
            _quest = info as Quest;
            _objective = info as CommonObjective;
            
            if (_quest != null)
            {
                _MissionTxt = _quest.Name;
                if (_quest.Icon != null)
                {
                    _Icon = _quest.Icon.name;
                }
                onUpdateImg(18, _quest.TaskIcon);

                // The counters are filled before Missionstatus is assigned because its setter
                // formats them.
                Pair<int, int> progress = UIFeatureCommon.GetQuestProgress(_quest);
                _FinishedConditionNum = progress.first;
                _AllMissionConditionNum = progress.second;
                Missionstatus = UIFeatureCommon.GetQuestStatus(_quest);
                CompleteDes = UIFeatureCommon.GetQuestCompleteDes(_quest);
                AwardDes = UIFeatureCommon.GetQuestAwardDes(_quest);

                // If the first reward resolves to an item, its quality and icon replace the quest
                // icon set above.
                Item item;
                if (_quest.Rewards.Rewards.Count > 0)
                {
                    item = ItemManager.Instance.CreateItem(_quest.Rewards.Rewards[0].RewardId);
                    if (item != null)
                    {
                        Quality = item.Quality.QualityType;
                        _Icon = item.IconName;
                    }
                }
                // The full reward list goes to list slot 17; only its first entry also fills the
                // icon in slot 21 and the stack count in slot 22, and an empty list leaves those
                // two slots untouched.
                List<Item> items = UIFeatureCommon.GetQuestAwardLst(_quest);
                onUpdateLst(17, items);
                onUpdateTxt(20, DataParserHelper.getMessage(4460));
                if (items.Count > 0)
                {
                    onUpdateImg(21, items[0].IconName);
                    onUpdateTxt(22, DataParserHelper.getMessage(4357) +  items[0].Stack+ "");
                }

                // Both animations are first passed to onUpdateSkipAnim on slot 24, then one is
                // triggered: Action1 when HideAnim is set, otherwise Action3. MoveUpAnim also
                // records the start time that OnUpdate measures from.
                onUpdateSkipAnim(24, UIStateType.Action1);
                onUpdateSkipAnim(24, UIStateType.Action3);

                if (_quest.HideAnim)
                {
                    onUpdateState(24, UIStateType.Action1);
                }
                else if (_quest.MoveUpAnim)
                {
                    _moveUpTime = Time.time;
                    onUpdateState(24, UIStateType.Action3);
                }
                else
                {
                    onUpdateState(24, UIStateType.Action3);
                }
            }
            else if (_objective != null)
            {
                // Objectives supply no icon, award description or quality, so UpdateTaskinfo gets
                // an empty icon name and its defaults for the rest.
                string name = _objective.Name;
                string iconName = string.Empty;
                Pair<int, int> progress = UIFeatureCommon.GetQuestProgress(_objective);
                UIEnum_Missionstatus status = UIFeatureCommon.GetQuestStatus(_objective);
                string CompleteDes = UIFeatureCommon.GetQuestCompleteDes(_objective);
                UpdateTaskinfo(name, iconName, progress, status, CompleteDes);
            }
        }


        /// <summary>
        /// Applies all row values in one pass, assigning the counters before Missionstatus; Quality
        /// is assigned last. Only the objective branch of OnStart calls it.
        /// </summary>
        void UpdateTaskinfo(string name, string iconName, Pair<int, int> progress, UIEnum_Missionstatus status, string CompleteDes = "", string AwardDes = "", ItemQualityType itemQuality = ItemQualityType.None)
        {
            _MissionTxt = name;
            _Icon = iconName;

            _FinishedConditionNum = progress.first;
            _AllMissionConditionNum = progress.second;

            Missionstatus = status;
            this.CompleteDes = CompleteDes;
            this.AwardDes = AwardDes;
            Quality = itemQuality;
        }

        /// <summary>
        /// Start time of the slide, set by OnStart only for MoveUpAnim quests; the slide waits 0.3
        /// seconds and then runs for 0.2 seconds.
        /// </summary>
        float _moveUpTime = 0;
        float _moveUpWaitTime = 0.3f;
        float _moveUpDuration = 0.2f;
        RectTransform _moveRt = null;
        public override void OnUpdate()
        {
            base.OnUpdate();

            //做上移动画
            if(_quest != null && _quest.MoveUpAnim && _moveRt != null)
            {
                // Elapsed time is clamped to wait plus duration, mapped to 0..1 and squared, so
                // the slide starts slowly and speeds up. At 0.4 seconds: (0.4 - 0.3) / 0.2 = 0.5,
                // squared 0.25, pivot y 0.25; from 0.5 seconds on the pivot stays at y -0.5, and
                // before 0.3 seconds it is held at 0.5.
                float offsetTime = Time.time - _moveUpTime;
                float offsetPercent = 0;

                if (offsetTime > _moveUpWaitTime)
                {
                    if(offsetTime > _moveUpWaitTime + _moveUpDuration)
                    {
                        offsetTime = _moveUpWaitTime + _moveUpDuration;
                    }

                    offsetPercent = (offsetTime - _moveUpWaitTime) / _moveUpDuration;
                    offsetPercent *= offsetPercent;
                }

                _moveRt.pivot = new Vector2(0.5f, 0.5f - offsetPercent);
            }
        }

        public void UpdateMission(Quest quest)
        {
            // Updates are accepted only for the quest already bound by OnStart, matched by Id, and
            // the new object replaces the stored one. Award text, reward icon and quality are not
            // refreshed here.
            if (_quest == null || quest.Id != _quest.Id)
            {
                return;
            }
            _quest = quest;

            Pair<int, int> progress = UIFeatureCommon.GetQuestProgress(_quest);
            _FinishedConditionNum = progress.first;
            _AllMissionConditionNum = progress.second;
            Missionstatus = UIFeatureCommon.GetQuestStatus(_quest);
            CompleteDes = UIFeatureCommon.GetQuestCompleteDes(_quest);

        }

        public void GetMissionAward()
        {
            // The second argument to CompleteTask is 0 for daily quests and 1 for every other
            // type. Slot 6 is disabled right after sending and stays so until a Missionstatus
            // assignment of Reward enables it again. It expects a quest-bound row.
            if (_quest.Type == QuestType.Daily)
            {
                Protocol_activity.CompleteTask(_quest.Id,0);
                
            }
            else
            {
                Protocol_activity.CompleteTask(_quest.Id, 1);
            }
            onUpdateState(6, UIStateType.Disable);
        }
        
        public void UpdateButtonEnable()
        {
            // Re-reads only the status; the counters keep their last values, so the labels are
            // redrawn with those.
            Missionstatus = UIFeatureCommon.GetQuestStatus(_quest);
        }

        public void GoToMissionLayer()
        {
            // The MissionMain panel is closed first, then the related panel is opened. A
            // RelatedUIValue of 0 is passed as is, a positive one is lowered by one (3 becomes 2),
            // and a negative one opens nothing. The quest is used when it is set, otherwise the
            // objective.
            UIHub.instance.CloseUI(UIPanelType.MissionMain);
            if (_quest != null)
            {
                if (_quest.RelatedUIValue == 0)
                {
                    UIFeatureCommon.JumpTo((int)_quest.RelatedUI, _quest.RelatedUIValue);
                }
                else if (_quest.RelatedUIValue > 0)
                {
                    UIFeatureCommon.JumpTo((int)_quest.RelatedUI, _quest.RelatedUIValue - 1);
                }
            }
            else if (_objective != null)
            {
                if (_objective.RelatedUIValue == 0)
                {
                    UIFeatureCommon.JumpTo((int)_objective.RelatedUI, _objective.RelatedUIValue);
                }
                else if (_objective.RelatedUIValue > 0)
                {
                    UIFeatureCommon.JumpTo((int)_objective.RelatedUI, _objective.RelatedUIValue - 1);
                }
            }
        }

    }
}
