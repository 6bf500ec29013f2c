/*
 * Runs a step-by-step tutorial overlay for UI panels. RegistCondition4Guide collects the first
 * step (index 1) of every group. Panel load/unload events and condition notifications then funnel
 * into CheckEnterPanel, which picks the lowest unfinished group allowed on the top panel. A group
 * with no trigger_event starts at once through OnStart; otherwise it is parked in cacheReadyGroups
 * until Update finds a registered predicate that returns true and calls TriggerEvt. While a guide
 * runs, the curGuideIndex setter loads each step and SetInfo draws the description, the hollow
 * mask and the force-pass timer. GoNext advances, and End resets the state. _isTest switches every
 * config lookup between UIFeatureModule_Guide and PrototypeStorage.
 */
using WelriLix.Business.UI;
using WelriLix.Util;
using WelriLix.Util.Notify;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using WelriLix.Module.UI;
using WelriLix.Util.Timers;
using UnityEngine;
using UnityEngine.UI;
using GameSystem;

namespace WelriLix.Module.Guide
{
    /// <summary>
    /// 引导模块
    /// </summary>
    public class Module_Guide : MonoBehaviour,IRestart
    {
        #region 字段

        /// <summary>
        /// Assigned in Awake by each instance; instance returns whatever was stored last.
        /// </summary>
        private static Module_Guide _instance;          /* 单例 */

        [SerializeField]
        private GameObject _guideCon;                   /* 引导父物体 */

        [SerializeField]
        private GuideHollow _guideHollow;               /* 镂空 */

        [SerializeField]
        private GuideDesc _guideDesc;                   /* 引导描述 */

        [SerializeField]
        private Button _ForcePassBtn;                   /* 强制通过按钮 */

        /// <summary>
        /// Gates CheckCondition, CheckGuideEntry, both GoNext overloads, TriggerEvt and Update;
        /// when false, no guide can start or advance.
        /// </summary>
        [SerializeField]
        private bool _isEnable = true;                  /* 是否开启 */

        /// <summary>
        /// Selects the config dictionary and, when true, leaves BattleManager.ShowOfflineResult
        /// untouched in OnStart and End.
        /// </summary>
        [SerializeField]
        private bool _isTest = false;                   /* 是否测试状态 */

        /// <summary>
        /// When false, no skip timer is started and ShowForcePassBtn never changes the button's
        /// visibility.
        /// </summary>
        [SerializeField]
        private bool _isForcePassEnable = true;         /* 是否显示强制通过按钮 */

        /// <summary>
        /// True from a successful OnStart until End; while true, new entries and triggers are
        /// ignored.
        /// </summary>
        private bool hasEnterGuide = false;             /* 是否进入引导状态 */

        /// <summary>
        /// Holds only index-1 configs; TriggerEvt searches it by trigger_event, taking the first
        /// match.
        /// </summary>
        List<guide_config> entrylst = new List<guide_config>(); /* 所有入口项的引导配置 */

        /// <summary>
        /// Filled alongside entrylst from panel_limit, with empty values stored as 0; it is only
        /// read with Contains, so duplicates do no harm.
        /// </summary>
        private List<int> entryPanels = new List<int>();        /* 所有入口项对应的面板 ID */

        /// <summary>
        /// Makes sure each notify string gets a single CheckCondition listener, even when several
        /// conditions share it.
        /// </summary>
        private List<string> CacheNotifys = new List<string>(); /* 入口项而注册的监听 ID 缓存 */

        private guide_config _gc;                               /* 剧情配置 */
        /// <summary>
        /// Steps of the running group, sorted by index; step N sits at position N-1.
        /// </summary>
        private List<guide_config> _gcGroup=new List<guide_config>();   /* 相同group剧情列表 */
        /// <summary>
        /// A 1-based position in _gcGroup, not the config's own index field.
        /// </summary>
        private int _guideIndex = 1;                            /* 剧情ID,从1开始 */
        private guide_config gc                                 /* 剧情配置 */
        {
            get { return _gc; }
            set
            {
                _gc = value;
            }
        }
        private int curGuideIndex                               /* 剧情ID,从1开始 */
        {
            get { return _guideIndex; }
            // Assigning a value past _gcGroup.Count throws. When _gcGroup is empty, only the field
            // changes, with no config lookup and no redraw.
            set
            {
                _guideIndex = value;
                if(_gcGroup.Any())
                {
                    gc = _gcGroup[value - 1];
                    SetInfo();
                }
            }
        }

        /// <summary>
        /// Groups whose entry checks passed but which wait for their trigger_event; End removes a
        /// group from here.
        /// </summary>
        private List<int> cacheReadyGroups = new List<int>();       /* 符合缓存开启的group */

        /// <summary>
        /// Maps an event name to a predicate that Update polls each frame; an entry is removed once
        /// its trigger succeeds.
        /// </summary>
        private Dictionary<string, Func<bool>> notifyEvts = new Dictionary<string, Func<bool>>();   /* 注册的通知事件 */

        /// <summary>
        /// Target button of the current step. It is null on confirm-only steps, and Update then
        /// skips hollow tracking.
        /// </summary>
        private UIButton curButton;                                             /* 当前 Button */
        #endregion

        #region 公开属性

        /// <summary>
        /// 唯一的单例
        /// </summary>
        public static Module_Guide instance
        {
            get
            {
                // Only logs a warning and still returns null, so callers must tolerate a missing
                // module.
                if (_instance == null)
                {
                    Debug.LogWarning("====== WelriLix ===> Module: Guide has not been initialized!");
                }
                return _instance;
            }
        }

        /// <summary>
        /// 是否开启
        /// </summary>
        public bool isEnable
        {
            get { return _isEnable; }
            private set { _isEnable = value; }
        }

        /// <summary>
        /// 是否开启引导
        /// </summary>
        public bool isPlaying
        {
            get { return hasEnterGuide; }
        }

        #endregion

        #region 内部函数(Unity 声明周期)

        private void Awake()
        {
            // Set before the listeners are added, so handlers that fire later can already reach
            // the singleton.
            _instance = this;

            _ForcePassBtn.onClick.AddListener(() => { ForcePass(); });

            // Subscribes to server replies and panel load/unload; OnDestroy removes the same
            // three.
            HandleNotify(true);

        }

        /// <summary>
        /// Returns the module to its pre-guide state for a restart.
        /// </summary>
        public void OnReset()
        {
            // Hides the overlay first, including the force-pass timer, before the flags are
            // cleared.
            HideAllGuideUI();
            hasEnterGuide = false;
            entrylst.Clear();
            entryPanels.Clear();
            CacheNotifys.Clear();
            // _gcGroup must be cleared before curGuideIndex is set below, so the setter skips the
            // step lookup and SetInfo.
            _gcGroup.Clear();
            gc = null;
            curGuideIndex = 1;
            cacheReadyGroups.Clear();
            notifyEvts.Clear();
            isCheckSkipAll = false;
        }

        private void OnDestroy()
        {

            HandleNotify(false);

            entrylst.Clear();
            entryPanels.Clear();
            CacheNotifys.Clear();
            cacheReadyGroups.Clear();
            notifyEvts.Clear();
        }

        #endregion

        #region 监听处理

        /// <summary>
        /// 注册、移除需要监听器
        /// </summary>
        /// <param name="isAdd"></param>
        private void HandleNotify(bool isAdd)
        {
            if (isAdd)
            {
                NotifyMgr.AddListener<int>("Server_GuideComplete", Server_GuideComplete);
                NotifyMgr.AddListener<int>("UI_LoadUIPanel", UI_LoadUIPanel);
                NotifyMgr.AddListener<int>("UI_UnloadUIPanel", UI_UnloadUIPanel);
            }
            else
            {
                NotifyMgr.RemoveListener<int>("Server_GuideComplete", Server_GuideComplete);
                NotifyMgr.RemoveListener<int>("UI_LoadUIPanel", UI_LoadUIPanel);
                NotifyMgr.RemoveListener<int>("UI_UnloadUIPanel", UI_UnloadUIPanel);
            }
        }

        /// <summary>
        ///  监听 UI 面板加载
        /// </summary>
        /// <param name="panelID"></param>
        private void UI_LoadUIPanel(int panelID)
        {
            CheckGuideEntry(panelID);
        }

        /// <summary>
        /// 监听 UI 面板卸载
        /// </summary>
        /// <param name="uiholderInsid"></param>
        private void UI_UnloadUIPanel(int uiholderInsid)
        {
            // Receives the holder id of the unloaded panel but checks the panel that is now on
            // top, since a guide may belong to whatever becomes visible.
            CheckGuideEntry((int)UIHub.instance.GetHolderToppest());
        }

        #endregion

        #region 辅助逻辑
        /// <summary>
        /// 显示强制通过按钮
        /// </summary>
        /// <param name="isShow"></param>
        private void ShowForcePassBtn(bool isShow)
        {
            // If force pass is disabled the call does nothing, whatever isShow is.
            if (_isForcePassEnable)
            {
                if (_ForcePassBtn != null)
                {
                    _ForcePassBtn.gameObject.SetActive(isShow);
                }
                else
                {
                    Debug.LogError("====== WelriLix / Module / Guide ===> no force pass button find!");
                }
            }
        }

        /// <summary>
        /// 强制通过引导
        /// </summary>
        private void ForcePass()
        {
            // gc is null when no step is loaded; End is still called.
            if (gc != null)
            {
                // Reports the group as done to the server before ending locally; the reply arrives
                // in Server_GuideComplete.
                Protocol_character.GuideComplete(gc.group);
            }
            End();
        }

        /// <summary>
        /// 强制通过按钮定时显示
        /// </summary>
        private void Start4ForcePassBtnShow()
        {
            // skip_time is in whole seconds and becomes milliseconds, e.g. "5" gives 5000. A
            // non-integer string makes int.Parse throw. The watcher removes itself after it shows
            // the button, so it fires once per step.
            TimeWatcher.instance.AddWatcher("Module_Guide_ShowForcePassBtn", (uint)(int.Parse(gc.skip_time) * 1000), false,
                () =>
                {
                    ShowForcePassBtn(true);
                    TimeWatcher.instance.RemoveWatcher("Module_Guide_ShowForcePassBtn");

                }, true);
        }

        /// <summary>
        /// 隐藏强制通过按钮
        /// </summary>
        private void HideForcePassBtn()
        {
            // Removes a pending timer so a button scheduled for the previous step cannot appear on
            // the next one.
            if(TimeWatcher.instance.ContainKey("Module_Guide_ShowForcePassBtn"))
            {
                TimeWatcher.instance.RemoveWatcher("Module_Guide_ShowForcePassBtn");
            }
            ShowForcePassBtn(false);
        }

        #endregion

        #region 入口检测信息注册

        /// <summary>
        /// 注册所有检测条件及对应的面板状态
        /// </summary>
        public void RegistCondition4Guide()
        {
            // Entry steps are configs with index 1. entrylst is replaced, but entryPanels and
            // CacheNotifys are appended to.
            if (_isTest)
            {
                /* 注册剧情入口项的对应的通知字符串 */
                entrylst =
                    (from i in UIFeatureModule_Guide.dict_guide_config where i.Value.index == 1 select i.Value).ToList();
            }
            else
            {
                /* 注册剧情入口项的对应的通知字符串 */
                entrylst =
                    (from i in PrototypeStorage.Instance.dict_guide_config where i.Value.index == 1 select i.Value).ToList();
            }

            foreach (var val in entrylst)
            {
                if (!string.IsNullOrEmpty(val.condition))
                {
                    // A null notify list is treated as empty, so the condition registers no
                    // listener.
                    var list = DataGetHelper.getConditionNotifyStringList(val.condition) ?? new List<string>();

                    foreach (var s in list)
                    {
                        // CheckCondition is added once per notify string, no matter how many
                        // entries use it.
                        if (!CacheNotifys.Contains(s))
                        {
                            NotifyMgr.AddListener(s, CheckCondition);

                            CacheNotifys.Add(s);
                        }
                    }
                }

                // Writes "0" back into the shared config object, so the int.Parse calls in
                // GetGuideFirstOneConfigs and CheckCurTopestPanelEnable also see "0" for this
                // entry.
                if (val.panel_limit == string.Empty)
                {
                    val.panel_limit = "0";
                }

                // A non-numeric panel_limit makes int.Parse throw and stops registration partway.
                entryPanels.Add(int.Parse(val.panel_limit));
            }
        }

        /// <summary>
        /// 通知触发回调
        /// </summary>
        private void CheckCondition()
        {
            // Any registered condition notification lands here; the check is re-run against the
            // current top panel.
            if (!isEnable)
            {
                return;
            }
            if (hasEnterGuide)
            {
                return;
            }


            // NONE means no panel is showing, so there is nothing to match.
            var panelID = UIHub.instance.GetHolderToppest();
            if (panelID == UIPanelType.NONE)
            {
                return;
            }

            CheckEnterPanel((int)panelID);
        }


        #endregion

        #region 引导操作

        /// <summary>
        /// 开始引导
        /// </summary>
        /// <param name="guideGroupID">剧情ID</param>
        private void OnStart(int guideGroupID)
        {
            // A stored group -1 record means the player skipped all guides, so nothing starts.
            if(HasSkipAll())
            {
                return;
            }
            // Suppresses the offline battle result while a guide runs; End restores it.
            if(!_isTest)
                GameSystem.BattleManager.Instance.ShowOfflineResult = false;
            // Replaces any previous step list. If the group has no configs, hasEnterGuide stays
            // false and no UI appears.
            _gcGroup=GetGuideConfigsByGroup(guideGroupID);
            if (_gcGroup != null && _gcGroup.Any())
            {
                hasEnterGuide = true;
                // The setter loads step 1 into gc and calls SetInfo, so this assignment draws the
                // first step.
                curGuideIndex = 1;
            }
        }

        public void GoNextAndOperate()
        {
        }

        /// <summary>
        /// 引导自身控制面板继续
        /// </summary>
        public void GoNextByGuideSelf()
        {
            GoNext();
        }

        /// <summary>
        /// 前进，并且检测是否是最后一局，如果是则结束
        /// </summary>
        /// <param name="uipanelTyp"></param>
        /// <param name="btnName"></param>
        /// <returns></returns>
        public bool GoNext(string uipanelTyp, string btnName)
        {
            if (!isEnable)
            {
                return false;
            }
            if (!hasEnterGuide)
            {
                return false;
            }
            if(!_gcGroup.Any())
            {
                return false;
            }
            // Advances only when the caller's panel type and button name both match the current
            // step. _gcGroup[_guideIndex - 1] is the same object as gc after the setter ran.
            if (_gcGroup[_guideIndex - 1].panel_type==uipanelTyp && _gcGroup[_guideIndex-1].panel_button==btnName)
            {
                // complete == 1 marks the step at which the group counts as finished on the
                // server. This can be before the last step, so leaving the guide afterwards does
                // not replay it.
                if(gc.complete==1)
                {
                    Protocol_character.GuideComplete(gc.group);
                }
                // Before moving on, hides the button and cancels its timer, because SetInfo for
                // the next step starts a new timer under the same key.
                if (!CheckLastOne())
                {
                    if (_isForcePassEnable)
                    {
                        HideForcePassBtn();
                    }
                    // The setter loads the next step and redraws it.
                    curGuideIndex = _guideIndex + 1;
                    return true;
                }
                // The last step has been acknowledged, so the whole guide ends.
                End();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 前进，并且检测是否是最后一局，如果是则结束
        /// </summary>
        /// <returns></returns>
        public bool GoNext()
        {
            if (!isEnable)
            {
                return false;
            }
            if (!hasEnterGuide)
            {
                return false;
            }
            if (!_gcGroup.Any())
            {
                return false;
            }
                // Unlike the overload above, this one needs no panel/button match; it advances
                // whatever step is current.
                if (gc.complete == 1)
                {
                    Protocol_character.GuideComplete(gc.group);
                }
                if (!CheckLastOne())
                {
                    if (_isForcePassEnable)
                    {
                        HideForcePassBtn();
                    }
                    curGuideIndex = _guideIndex + 1;
                    return true;
                }
                End();
                return true;
          
        }

        /// <summary>
        /// 检测当前引导是否是最后一局
        /// </summary>
        /// <returns></returns>
        private bool CheckLastOne()
        {
            // With three steps, _guideIndex 3 gives 2 == 2, so the step is last; _guideIndex 2
            // gives 1 == 2, so it is not.
            return _guideIndex - 1 == _gcGroup.Count - 1;
        }



        /// <summary>
        /// 结束引导，重置所有
        /// </summary>
        private void End()
        {
            // A pending skip-all prompt diverts End into re-triggering the welcome group. The
            // running guide is ended as usual first, so its group leaves the ready set.
            if(isCheckSkipAll)
            {
                // The flag is cleared before the recursive call, so the inner End takes the normal
                // branch and clears hasEnterGuide, which TriggerEvt requires.
                isCheckSkipAll = false;
                End();
                TriggerEvt("Guide_BattleMain_Welcome");
            }
            else
            {
                hasEnterGuide = false;
                _guideIndex = 1;
                HideAllGuideUI();

                // Dropping the group from the ready set stops Update from triggering the guide
                // that just ended again.
                UpdateReadyGroups(gc.group, false);

                gc = null;
                if (!_isTest)
                {
                    GameSystem.BattleManager.Instance.ShowOfflineResult = true;
                }
            }

        }

        #endregion

        #region 服务器通知

        /// <summary>
        /// 提交完成引导 回复
        /// </summary>
        /// <param name="errcode"></param>
        private void Server_GuideComplete(int errcode)
        {
            // An error code of 0 means success; any other code is only logged.
            if (errcode == 0)
            {
                return;
            }

            // When the reply arrives after End has cleared gc, the log shows "?" instead of the
            // group id.
            Debug.LogWarning("====== WelriLix / Guide ===> Failed_GuideComplete with group id: " + (gc != null ? gc.group.ToString() : "?"));
        }

        #endregion

        #region UI-新手引导镂空处理

        /// <summary>
        /// 隐藏对话框及对话框
        /// </summary>
        private void HideAllGuideUI()
        {
            // Hides the mask, the description and the force-pass button together, with its timer.
            SetHollowActive(false);

            if (_guideDesc != null)
            {
                _guideDesc.HideAllUI();
            }

            HideForcePassBtn();
        }

        /// <summary>
        /// 设置遮罩显示
        /// </summary>
        /// <param name="isShow"></param>
        private void SetHollowActive(bool isShow)
        {
            if (_guideHollow != null)
            {
                _guideHollow.gameObject.SetActive(isShow);

                // Resets the hollow to zero position and size on every toggle; SetInfo supplies
                // the real values after showing it.
                _guideHollow.SetInfo(Vector2.zero, Vector2.zero, 1);
            }
        }

        #endregion

        #region 获取对应配置剧情列表
        /// <summary>
        /// 获取指定 guidegroup 下的所有剧情
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        private List<guide_config> GetGuideConfigsByGroup(int group)
        {
            if (_isTest)
            {
                // Ordering by index keeps position N-1 in line with step N, which curGuideIndex
                // and CheckLastOne rely on.
                return (from i in UIFeatureModule_Guide.dict_guide_config
                        where i.Value.@group == @group
                        select i.Value).OrderBy(i => i.index).ToList();
            }
            else
            {
                return (from i in PrototypeStorage.Instance.dict_guide_config
                        where i.Value.@group == @group
                        select i.Value).OrderBy(i => i.index).ToList();
            }
            
        }

        /// <summary>
        /// 检测指定面板下的所有Index为 1 的指导组
        /// </summary>
        /// <param name="panelID"></param>
        /// <returns></returns>
        private List<guide_config> GetGuideFirstOneConfigs(int panelID)
        {
            if (_isTest)
            {
                
                // Parses panel_limit for every index-1 config; a value that is not a number throws
                // here.
                return ((from i in UIFeatureModule_Guide.dict_guide_config where i.Value.index == 1 select i.Value).ToList()).FindAll(
                    i => int.Parse(i.panel_limit) == panelID);
            }
            else
            {
                return ((from i in PrototypeStorage.Instance.dict_guide_config where i.Value.index == 1 select i.Value).ToList()).FindAll(
                    i => int.Parse(i.panel_limit) == panelID);
            }
            
        }

        #endregion

        #region 引导入口判断

        /// <summary>
        /// 面板加载/卸载时判断是否开启引导
        /// </summary>
        /// <param name="panelTypID"></param>
        private void CheckGuideEntry(int panelTypID)
        {
            // Panels flagged by CheckParticularPanels never start or queue a guide.
            if (UIFeatureModule_Guide.CheckParticularPanels(panelTypID))
            {
                return;
            }
            if (!isEnable)
            {
                return;
            }
            if (hasEnterGuide)
            {
                return;
            }

            CheckEnterPanel(panelTypID);

        }

        /// <summary>
        /// 检测面板是否是入口面板
        /// </summary>
        /// <param name="panelTypID"></param>
        public void CheckEnterPanel(int panelTypID)
        {
            // 先判断是否由这个界面触发
            if (!entryPanels.Contains(panelTypID))
            {
                return;
            }

            List<guide_config> gcs = GetGuideFirstOneConfigs(panelTypID);
            if (gcs == null || !gcs.Any())
            {
                return;
            }

            // Sorting by group makes the lowest unfinished group win. For example, with groups 7
            // and 3 on this panel and group 3 already done, group 7 is picked.
            gcs = gcs.OrderBy(i => i.group).ToList();

            // 检测是否未完成
            guide_config res = CheckHasComplete(gcs);
            if (res != null)
            {

                // A group with pre_guide set waits until that group has a completion record.
                if(res.pre_guide > 0)
                {
                    if(!CheckHasComplete(res.pre_guide))
                    {
                        return;
                    }
                }

                // The entry condition is checked again here, even when a condition notification
                // caused the call.
                if (DataGetHelper.CheckConditionString(res.condition))
                {
                    if (string.IsNullOrEmpty(res.trigger_event))
                    {
                        OnStart(res.group);
                    }
                    else
                    {
                        // A group with a trigger event is only queued; Update starts it when the
                        // event's predicate returns true.
                        UpdateReadyGroups(res.group, true);
                    }
                }
            }
        }

        /// <summary>
        /// 检测指导剧情组是否已完成
        /// </summary>
        /// <param name="gcs"></param>
        /// <returns></returns>
        private guide_config CheckHasComplete(List<guide_config> gcs)
        {
            // With no completion records, the first (lowest) group is returned. Otherwise the
            // first group not yet completed is returned, or null when all are done. Callers pass a
            // non-empty list.
            guide_config res = null;

            List<guide_info> infols = DataStorage.Instance.my_guide_info_arr;
            if (infols == null || infols.Count == 0)
            {
                return gcs[0];
            }

            List<int> hasComplete = (from i in infols select i.@group).ToList();

            for (int i = 0; i < gcs.Count; i++)
            {
                // Null entries are skipped so a gap in the list does not throw.
                if (gcs[i] == null)
                    continue;
                if (!hasComplete.Contains(gcs[i].group))
                {
                    res = gcs[i];
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// 根据组 id 检测该组引导是否完成
        /// </summary>
        /// <param name="groupid"></param>
        /// <returns></returns>
        private bool CheckHasComplete(int groupid)
        {
            // Returns false when the records are missing or empty.
            return DataStorage.Instance.my_guide_info_arr != null
                && DataStorage.Instance.my_guide_info_arr.Any()
                && DataStorage.Instance.my_guide_info_arr.Find(i => i.group == groupid) != null;
        }

        /// <summary>
        /// 检测是否已跳过所有引导
        /// </summary>
        /// <returns></returns>
        private bool HasSkipAll()
        {
            if(DataStorage.Instance.my_guide_info_arr == null)
            {
                return false;
            }
            // A record with group -1 is what confirming the skip dialog in CheckSkipAllGuide
            // sends.
            List<guide_info> infos = DataStorage.Instance.my_guide_info_arr.FindAll(info => info.group == -1);
            if (infos != null && infos.Any())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 是否已完成所有引导
        /// </summary>
        /// <returns></returns>
        private bool HasCompleteAll()
        {
            // Compares only the counts of distinct group ids. For example, 5 configured groups and
            // 5 distinct records give true, and a -1 record counts as one of them.
            List<int> group = (from i in PrototypeStorage.Instance.dict_guide_config select i.Value.@group).ToList();

            group = group.Distinct().ToList();

            List<int> hasComplete = (from i in DataStorage.Instance.my_guide_info_arr select i.@group).ToList();

            hasComplete = hasComplete.Distinct().ToList();

            return hasComplete.Count == group.Count;
        }

        /// <summary>
        /// 添加准备好的引导集合
        /// </summary>
        /// <param name="groupID"></param>
        private void UpdateReadyGroups(int groupID, bool isAdd)
        {
            // Treats the list as a set, so adding twice or removing something absent does nothing.
            if (isAdd)
            {
                if (!cacheReadyGroups.Contains(groupID))
                {
                    cacheReadyGroups.Add(groupID);
                }
            }
            else
            {
                if (cacheReadyGroups.Contains(groupID))
                {
                    cacheReadyGroups.Remove(groupID);
                }
            }
        }

        /// <summary>
        /// 通过事件值触发引导剧情
        /// </summary>
        /// <param name="evt"></param>
        /// <returns></returns>
        public bool TriggerEvt(string evt)
        {
            if (!isEnable)
            {
                return false;
            }
            if (hasEnterGuide)
            {
                return false;
            }
            if(HasSkipAll())
            {
                return false;
            }

            // -1 stands for no entry matching this event.
            int groupId = -1;
            // This local gc hides the gc property; only the first entry with this trigger_event is
            // used.
            guide_config gc = entrylst.Find(i => i.trigger_event == evt);
            if (gc != null)
            {
                groupId = gc.group;
            }

            // If the group is not ready, the && stops the check before the panel lookup. A ready
            // group still needs its panel_limit panel on top.
            if (cacheReadyGroups.Contains(groupId) && CheckCurTopestPanelEnable(gc))
            {
                OnStart(groupId);
                return true;
            }
            return false;
        }

        private bool CheckCurTopestPanelEnable(guide_config config)
        {
            UIPanelType panelID = UIHub.instance.GetHolderToppestIgnoreTipStrsChange();
            if(panelID==UIPanelType.NONE)
            {
                return false;
            }
            // panel_limit must be numeric here; an entry that was registered had an empty value
            // replaced by "0".
            if((int)panelID == int.Parse(config.panel_limit))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 注册通知事件
        /// </summary>
        /// <param name="evt"></param>
        /// <param name="act"></param>
        public void RegisterEvt(string evt, Func<bool> act)
        {
            // The first predicate for an event is kept, and later registrations of the same key
            // are ignored.
            if (!notifyEvts.ContainsKey(evt))
            {
                notifyEvts.Add(evt, act);
            }
        }
        #endregion
        #region GuideStep
        private void Update()
        {
            if (!isEnable)
            {
                return;
            }
            // 剧情开始
            if (hasEnterGuide)
            {
                // Keeps the hollow on the target button every frame; "Btn_Replace" is skipped
                // because it is placed with SetInfo4ItemSkill.
                if (curButton != null && curButton.gameObject.name != "Btn_Replace" && _guideHollow.isActiveAndEnabled)
                    _guideHollow.UpdatePos(GetAnchoredPos());
            }
            // 剧情结束
            else
            {
                // No triggers are checked while a skip-all record exists or a skip prompt is
                // pending.
                if (HasSkipAll())
                {
                    return;
                }
                if(isCheckSkipAll)
                {
                    return;
                }

                //  检测剧情触发
                if (cacheReadyGroups.Any())
                {
                    // Every predicate runs each frame. The last one returning true in dictionary
                    // order wins, so only one event is tried per frame.
                    String curEvt = null;
                    foreach (var i in notifyEvts)
                    {
                        if (i.Value != null && i.Value())
                        {
                            curEvt = i.Key;
                        }
                    }

                    if (!string.IsNullOrEmpty(curEvt))
                    {
                        if (TriggerEvt(curEvt))
                        {
                            // The event is removed only after a successful trigger; a failed
                            // attempt is retried next frame.
                            notifyEvts.Remove(curEvt);
                        }
                    }
                }
            }
        }
        #endregion
        private Vector2 GetAnchoredPos()
        {
            Vector2 anchoredPos=Vector2.zero;
            // Finds the button lazily, so a button created after SetInfo can still be found during
            // Update.
            if (gc!=null && curButton==null)
            {
                curButton = UIFeatureModule_Guide.getButton(gc.panel_type, gc.panel_button, 0);
            }
            if (curButton!=null)
            {
                var but = curButton;
                if (but.isActiveAndEnabled)
                {
                    var rectTrans = but.GetComponent<RectTransform>();
                    if (rectTrans != null)
                    {
                        // The converted point is divided by the screen scale rate; for example,
                        // (600, 300) with a rate of 1.5 gives (400, 200). A missing or inactive
                        // button gives (0, 0).
                        var point2D = base.transform.TransformPoint(rectTrans.transform.position);
                        anchoredPos = new Vector2(point2D.x, point2D.y);
                        anchoredPos /= UIAdaptScreen.instance.GetScaleRate();
                    }
                }
            }
            return anchoredPos;
        }
        private void SetInfo()
        {
            if (gc != null)
            {
                // 点击后引导消失，起定时器
                if (_isForcePassEnable)
                {
                    // Restarts the delayed force-pass button for every step.
                    Start4ForcePassBtnShow();
                }
                
                // 展示Desc
                if(!_guideDesc.gameObject.activeSelf)
                {
                    _guideDesc.gameObject.SetActive(true);
                }
                // content_position is "x;y" in invariant culture, e.g. "120;-80" gives (120, -80).
                // Fewer than two parts throws.
                var rectData = gc.content_position.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                var pos = new Vector2(float.Parse(rectData[0], CultureInfo.InvariantCulture), float.Parse(rectData[1], CultureInfo.InvariantCulture));
                _guideDesc.SetInfo(gc.content, gc.content_confirm, pos, gc.content_style);
                // 镂空数据生成
                if (gc.content_confirm == 1)
                {
                    curButton = null;
                    SetHollowActive(false);
                }
                else
                {
                    SetHollowActive(true);
                    // The button is looked up before GetAnchoredPos so the hollow starts at the
                    // button's current position.
                    curButton = UIFeatureModule_Guide.getButton(gc.panel_type, gc.panel_button, 0);

                    var anchoredPos = GetAnchoredPos();

                    // hollow_size is "WxH", split on 'x', e.g. "200x80" gives a 200 by 80 hole.
                    var rectData2 = gc.hollow_size.Split(new[] { 'x' }, StringSplitOptions.RemoveEmptyEntries);
                    var ssize = new Vector2(float.Parse(rectData2[0], CultureInfo.InvariantCulture), float.Parse(rectData2[1], CultureInfo.InvariantCulture));
                    if (curButton != null && curButton.gameObject.name == "Btn_Replace")
                    {
                        _guideHollow.SetInfo4ItemSkill(anchoredPos, ssize, gc.hand_positon);
                    }
                    else
                    {
                        _guideHollow.SetInfo(anchoredPos, ssize, gc.hand_positon);
                    }

                    
                }
            }
            else
            {
                Debug.LogError("====== WelriLix / Module / Guide ===> guide config is null!");
            }
        }


        #region 新手引导跳过
        /// <summary>
        /// 检查是否已完成所有新手引导
        /// </summary>
        public void CheckSkipAllGuide()
        {
            // Null means the guide records are not available yet, so no prompt is shown.
            if (DataStorage.Instance.my_guide_info_arr == null)
            {
                return;
            }
            // The prompt appears only when the player has no guide records at all.
            if (!DataStorage.Instance.my_guide_info_arr.Any())
            {
                UIHub.instance.LoadCheckDialog_Notify
                (DataParserHelper.getMessage(4969) /* 是否跳过新手引导*/
                , new Dictionary<UIEnum_CheckDlgBtnType, string>()
                {
                    {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4366)/*确定*/},
                    {UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4367)/*取消*/},
                }, btn => 
                {
                    if (btn == UIEnum_CheckDlgBtnType.Confirm)
                    {
                        // Confirm sends group -1; once a -1 record is present, HasSkipAll blocks
                        // every later start.
                        Protocol_character.GuideComplete(-1);
                    }
                    else if (btn == UIEnum_CheckDlgBtnType.Cancel)
                    {
                        // Cancel starts the welcome guide; TriggerEvt returns false and shows
                        // nothing if that group is not ready or its panel is not on top.
                        TriggerEvt("Guide_BattleMain_Welcome");
                    }
                });
            }
        }
        /// <summary>
        /// 检查属性变化提示时是否显示跳过新手引导
        /// </summary>
        public bool isCheckSkipAll { get; set; }
        #endregion
    }
}
