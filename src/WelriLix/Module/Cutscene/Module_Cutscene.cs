/*
 * Runs a cutscene as an ordered list of scenario entries and reports progress to a registered
 * trigger and executor. A caller registers both, then calls StartCutscene to claim an id, then
 * StartScenario with the same id. StartScenario loads the cutscene config and its scenario
 * entries, sorted by index, from the test tables or from PrototypeStorage. GoNext and Skip move a
 * one-based position through that list and hand entries to the executor. Stepping past the last
 * entry calls End, which reports completion to both parties, schedules a delayed end broadcast and
 * resets all state through OnReset.
 */
using WelriLix.Module.Data;
using WelriLix.Util;
using WelriLix.Util.Log;
using WelriLix.Util.Notify;
using WelriLix.Util.Timers;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace WelriLix.Module.Cutscene
{
    public class Module_Cutscene : MonoBehaviour, IRestart
    {
        [SerializeField]
        private bool _isEnable = true;

        public bool isEnable
        {
            get { return _isEnable; }
            private set { _isEnable = value; }
        }

        [SerializeField]
        private bool _isTest = false;

        /// <summary>
        /// Set by StartCutscene and cleared by OnReset. It is exposed as isPlaying and blocks
        /// re-registration while a cutscene runs.
        /// </summary>
        private bool isSceneStart;

        public bool isPlaying
        {
            get { return isSceneStart; }
        }

        private ICutscneTrigger _trigger;

        private ICutscneTrigger trigger
        {
            get
            {
                if (_trigger == null)
                {
                }
                return _trigger;
            }
            set { _trigger = value; }
        }

        private ICutsceneExcutor _excutor;

        private ICutsceneExcutor excutor
        {
            get
            {
                if (_excutor == null)
                {
                }
                return _excutor;
            }
            set { _excutor = value; }
        }

        /// <summary>
        /// Assigned in Awake, so the getter logs an error and returns null if it is read before any
        /// instance has woken.
        /// </summary>
        private static Module_Cutscene _instance;

        public static Module_Cutscene instance
        {
            get
            {
                if (_instance == null)
                {
                    Debug.LogError(Format.Module("Cutscene") + "instance has not been initialized!");
                }
                return _instance;
            }
        }

        private cutscene_config _cc;
        private scenario_config _sc;

        /// <summary>
        /// Scenario entries of the current cutscene, sorted by index. Position 1 maps to element 0.
        /// </summary>
        private List<scenario_config> _scList = new List<scenario_config>();

        /// <summary>
        /// One-based position into _scList, written through curScenarioIndex so that _sc stays in
        /// step. The value 0 means nothing is loaded.
        /// </summary>
        private int _curScenarioIndex;

        /// <summary>
        /// Read in place of PrototypeStorage only when _isTest is set.
        /// </summary>
        private Dictionary<int, cutscene_config> dict_cutscene_config = new Dictionary<int, cutscene_config>
        {
            {1 , new cutscene_config()},
            {2 , new cutscene_config()}
        };

        /// <summary>
        /// In test mode every entry here is used whatever its cutscene_id, ordered by index.
        /// </summary>
        private Dictionary<int, scenario_config> dict_scenario_config = new Dictionary<int, scenario_config>
        {
            {1 , new scenario_config{
                 cutscene_id = 1 //关卡编号
                ,index = 1 //序号
                ,content = DataParserHelper.getMessage(4968) //文本
                , avatar_slot_1 ="Icon_Chara_Headshot_FS05" //头像1
                ,avatar_slot_2 ="Icon_Chara_Headshot_FS03" //头像2
                , frame_style = 1 //框风格1
                , speaker = "aa" //角色名
                , emoji_slot_1 = "Emoji_Static_1" //表情1
                , emoji_slot_2 = "Emoji_Static_3" //表情2
            }},
            {2 , new scenario_config{
                 cutscene_id = 1 //关卡编号
                ,index = 2 //序号
                ,content = "00000000000000000000000000asdaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaawrwrerqrqrqrqwrqwrqraaaaaaaaaaaaaaaaaaaaaawrwrerqrqrqrqwaaaaaaaaaaaaaaaaaaaaaawrwrerqrqrqrqwaaaaaaaaaaaaaaaaaaaaaawrwrerqrqrqrqw" //文本
                , avatar_slot_1 ="Icon_Chara_Headshot_FS04" //头像1
                ,avatar_slot_2 ="Icon_Chara_Headshot_FS03" //头像2
                , frame_style = 0 //框风格1
                , speaker = String.Empty //角色名
                , emoji_slot_1 = "Emoji_Static_2" //表情1
                , emoji_slot_2 = "Emoji_Static_5" //表情2
            }},
            {3 , new scenario_config{
                 cutscene_id = 1 //关卡编号
                ,index = 3 //序号
                ,content = "11111111111111111111111111" //文本
                , avatar_slot_1 ="Icon_Chara_Headshot_FS04" //头像1
                ,avatar_slot_2 ="Icon_Chara_Headshot_FS03" //头像2
                , frame_style = 1 //框风格1
                , speaker = "cc" //角色名
                , emoji_slot_1 = "Emoji_Static_1" //表情1 
                , emoji_slot_2 = String.Empty //表情2
            }},
            {4 , new scenario_config{
                 cutscene_id = 1 //关卡编号
                ,index = 4 //序号
                ,content = "22222222222222222222222222" //文本
                , avatar_slot_1 ="Icon_Chara_Headshot_FS04" //头像1
                ,avatar_slot_2 ="Icon_Chara_Headshot_FS03" //头像2
                , frame_style = 2 //框风格1
                , speaker = "dd" //角色名
                , emoji_slot_1 = String.Empty //表情1
                , emoji_slot_2 = "Emoji_Static_3" //表情2
            }},
            {5 , new scenario_config{
                 cutscene_id = 1 //关卡编号
                ,index = 5 //序号
                ,content = "1111111111111111111111111111111fdsfdsfdsfdsfdsfdsffffffffffffffffffffff fffffffffffff" //文本
                , avatar_slot_1 ="Icon_Chara_Headshot_FS04" //头像1
                ,avatar_slot_2 ="Icon_Chara_Headshot_FS03" //头像2
                , frame_style = 1 //框风格1
                , speaker = String.Empty //角色名
                , emoji_slot_1 = "Emoji_Static_1" //表情1
                , emoji_slot_2 = "Emoji_Static_2" //表情2
            }},
            {6 , new scenario_config{
                 cutscene_id = 1 //关卡编号
                ,index = 6 //序号
                ,content = "22222222222222222222222222" //文本
                , avatar_slot_1 ="Icon_Chara_Headshot_FS04" //头像1
                ,avatar_slot_2 ="Icon_Chara_Headshot_FS03" //头像2
                , frame_style = 2 //框风格1
                , speaker = "rr" //角色名
                , emoji_slot_1 = String.Empty //表情1
                , emoji_slot_2 = "Emoji_Static_2" //表情2
            }}
        };

        /// <summary>
        /// -1 means no cutscene is claimed. StartCutscene refuses to start while this holds any
        /// other value.
        /// </summary>
        private int curCutsceneID = -1;

        /// <summary>
        /// The last instance to wake becomes the static instance.
        /// </summary>
        private void Awake()
        {
            _instance = this;
        }

        /// <summary>
        /// Returns the module to its idle state and drops the trigger and executor references.
        /// </summary>
        public void OnReset()
        {
            isSceneStart = false;
            curCutsceneID = -1;

            _excutor = null;
            _trigger = null;

            _cc = null;
            _sc = null;
            // The list is cleared before the index is set, so the curScenarioIndex setter skips
            // its lookup. With entries left in the list, setting 0 would read element -1 and
            // throw.
            _scList.Clear();

            curScenarioIndex = 0;
        }

        /// <summary>
        /// 注册触发器
        /// </summary>
        /// <param name="trigger"></param>
        /// <returns></returns>
        public bool RegistTrigger(object trigger)
        {
            if (trigger == null)
            {
                Debug.LogError(Format.Module("Cutscene") + "trigger can not be null !!!");
                return false;
            }

            // A registered trigger is protected only while a cutscene is playing. When the module
            // is idle, a new registration overwrites the old one.
            if (isSceneStart && (this.trigger != null))
            {
                Debug.LogError(Format.Module("Cutscene") +
                               "should not regist trigger again when Cutscene is playing!!!");
                return false;
            }

            // The cast throws InvalidCastException if the object does not implement
            // ICutscneTrigger.
            this.trigger = (ICutscneTrigger) trigger;
            return true;
        }

        /// <summary>
        /// 注册处理器
        /// </summary>
        /// <param name="excutor"></param>
        public void RegistExcutor(object excutor)
        {
            if (excutor == null)
            {
                Debug.LogError(Format.Module("Cutscene") + "Excutor can not be null !!!");
                return ;
            }

            // Same rule as for the trigger: an executor is replaced freely unless a cutscene is
            // playing and one is already set.
            if (isSceneStart && (this.excutor != null))
            {
                Debug.LogError(Format.Module("Cutscene") +
                               "should not regist excutor again when Cutscene is playing!!!");
                return;
            }

            // The cast throws InvalidCastException if the object does not implement
            // ICutsceneExcutor.
            this.excutor = (ICutsceneExcutor) excutor;
        }

        /// <summary>
        /// 开始Cutscene
        /// </summary>
        /// <param name="cutsceneID"></param>
        /// <returns></returns>
        public bool StartCutscene(int cutsceneID)
        {
            // When the module is disabled, the call changes nothing and curCutsceneID stays at -1.
            if (isEnable == false)
            {
                return false;
            }

            // Only one cutscene runs at a time. The id stays claimed until End runs OnReset.
            if (curCutsceneID != -1)
            {
                Debug.LogError(Format.Module("Cutscene") + "Cutscene" + cutsceneID + " has started!!!");
                return false;
            }
            curCutsceneID = cutsceneID;
            isSceneStart = true;
            // PreEnter is broadcast as true here, and as false once StartScenario has loaded the
            // first entry.
            NotifyMgr.Broadcast("Module_Cutscene_PreEnter", true);
            return true;
        }

        /// <summary>
        /// 开始Scenario
        /// </summary>
        /// <param name="cutsceneID"></param>
        /// <returns></returns>
        public bool StartScenario(int cutsceneID)
        {
            // A disabled module still reports completion to the trigger so a waiting caller can
            // carry on. No state is changed.
            if (isEnable == false)
            {
                if (trigger != null)
                {
                    trigger.Module_Cutscene_Complete();
                }
                return false;
            }

            if (isSceneStart == false)
            {
                Debug.LogError(Format.Module("Cutscene") + "Should start cutscene first !!!");
                return false;
            }

            // The id must match the one claimed by StartCutscene. A mismatch returns false and
            // leaves the claimed cutscene running.
            if (cutsceneID != curCutsceneID)
            {
                Debug.LogError(Format.Module("Cutscene") + "cutsceneID is mismatching !!! cur cutsceneID: " +
                               curCutsceneID +
                               "/ new cutsceneID: " + cutsceneID);
                return false;
            }

            if (_isTest)
            {
                _cc = dict_cutscene_config.Val(cutsceneID);
            }
            else
            {
                _cc = PrototypeStorage.Instance.dict_cutscene_config.Val(cutsceneID);
            }

            if (_cc != null)
            {
                if (_isTest)
                {
                    _scList = dict_scenario_config.
                        Select(i => i.Value)
                        .ToList().
                        OrderBy(i => i.index).
                        ToList();
                }
                else
                {
                    // Only entries whose cutscene_id equals the loaded config's id are kept.
                    // Sorting by index fixes the play order, so indexes 3, 1, 2 become positions
                    // 1, 2, 3.
                    _scList = PrototypeStorage.Instance.dict_scenario_config.
                        Where(i => i.Value.cutscene_id == _cc.id).
                        Select(i => i.Value).
                        ToList().
                        OrderBy(i => i.index)
                        .ToList();
                }

                // Setting the index also loads _sc from _scList, so with an empty list _sc stays
                // null and this method ends the cutscene and returns false.
                curScenarioIndex = 1;

                // The first entry is loaded into _sc but is not sent to the executor here. GoNext
                // sends each later entry.
                if (_sc != null)
                {
                    NotifyMgr.Broadcast("Module_Cutscene_StartOrEnd", true);
                    NotifyMgr.Broadcast("Module_Cutscene_PreEnter", false);
                    return true;
                }
            }

            // Reached when the config lookup gives null or no entry could be loaded. Completion is
            // still reported and all state is reset.
            End();
            return false;
        }

        /// <summary>
        /// Both completion callbacks must run before OnReset, because OnReset nulls the trigger and
        /// executor references they use.
        /// </summary>
        private void End()
        {
            if (trigger != null)
            {
                trigger.Module_Cutscene_Complete();
            }

            if (excutor != null)
            {
                excutor.Module_Cutscene_Complete();
            }

            // The end broadcast waits on a watcher of 500 under a fixed name. The callback removes
            // that watcher so the name is free for the next End.
            TimeWatcher.instance.AddWatcher("Module_Cutscene_DelayComplete", 500, false, () =>
            {
                TimeWatcher.instance.RemoveWatcher("Module_Cutscene_DelayComplete");
                NotifyMgr.Broadcast("Module_Cutscene_StartOrEnd", false);
            }); //延迟回调
            OnReset();
        }

        /// <summary>
        /// Setting the position also loads _sc from element value - 1. The setter does no range
        /// check, so callers keep the value between 1 and the list count.
        /// </summary>
        private int curScenarioIndex
        {
            get
            {
                return _curScenarioIndex;
            }
            set
            {
                _curScenarioIndex = value;
                if (_scList.Any())
                {
                    _sc = _scList[value - 1];
                }
            }
        }

        /// <summary>
        /// 下一个场景
        /// </summary>
        public void GoNext()
        {
            // Does nothing when no scenario list is loaded, for example before StartScenario or
            // after End.
            if (_scList.Any() == false)
            {
                return;
            }

            if (!CheckLastOne())
            {
                // Example: with 6 entries at position 2, the position becomes 3 and the third
                // entry is shown. At position 6, CheckLastOne is true and End runs instead.
                curScenarioIndex = curScenarioIndex + 1;
                excutor.Module_Cutscene_Show(_sc);   
            }
            else
            {
                End();
            }
        }

        /// <summary>
        /// 跳过
        /// </summary>
        public void Skip()
        {
            if (_scList.Any() == false)
            {
                return;
            }

            if (!CheckLastOne())
            {
                // Because the position is one-based, using it as the zero-based start takes every
                // entry after the current one. With 6 entries at position 2, this gives
                // GetRange(2, 4), which is entries 3 to 6.
                List<scenario_config> list = _scList.GetRange(_curScenarioIndex, _scList.Count - _curScenarioIndex);
                // Jumping to the last position makes the next GoNext or Skip call End.
                curScenarioIndex = _scList.Count;
                excutor.Module_Cutscene_ShowMulti(list);
            }
            else
            {
                End();
            }
        }

        /// <summary>
        /// 检查是否是最后一个
        /// </summary>
        /// <returns></returns>
        public bool CheckLastOne()
        {
            // True once the position reaches the count. With an empty list and position 0 it is
            // also true.
            return _curScenarioIndex == _scList.Count;
        }

        /// <summary>
        /// 取得当前Cutscene
        /// </summary>
        /// <returns></returns>
        public cutscene_config GetCurCutscene()
        {
            return _cc;
        }

        /// <summary>
        /// 取得当前Scenario
        /// </summary>
        /// <returns></returns>
        public scenario_config GetCurScenario()
        {
            return _sc;
        }
    }
}
