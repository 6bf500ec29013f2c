/*
 * Keeps a tree of notification tips and works out, for every node, how many active entries sit at
 * or below it. Each node is keyed by a string built from a tips type and up to two arguments.
 * CreateTipsDict seeds the tree from tips config. UpdateTipsDict sets each node's active flag
 * through isActive and grows per-entity children through AddArg1Tips and AddArg2Tips, and
 * UpdateDictCount then sums counts along tips_parent and drops empty dynamic nodes. Storage
 * notifications queue tips types in update_list, which FixedUpdate drains at most once per 0.1
 * seconds of accumulated time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using WelriLix.Util.Notify;
using GameSystem.ItemSystem;
using WelriLix.Business.UI;

namespace GameSystem
{
    /// <summary>
    /// One component, reached through Instance, owns all tip state. The public dictionaries are
    /// cleared and refilled in place by CreateTipsDict and OnSignOut, so a caller holding a
    /// reference to one of them sees the new contents rather than a separate collection.
    /// </summary>
    public class TipsManager : MonoBehaviour , IServerNotifyHandler
    {
        /// <summary>
        /// Maps each storage listener delegate to the event name it was added under. RemoveListener
        /// needs the same delegate instance that was added, and each lambda created in
        /// RegisterServerEvents is a distinct object, so the instances have to be kept here to
        /// unsubscribe later.
        /// </summary>
        private Dictionary<System.Action, string> action_dict = new Dictionary<System.Action, string>();

        /// <summary>
        /// Tips types waiting for a refresh. OnServerUpdateTips adds each type at most once, and
        /// FixedUpdate empties the list after handling every queued type in one batch.
        /// </summary>
        private List<int> update_list = new List<int>();
        /// <summary>
        /// Storage name to the tips types that depend on it, which is the inverse of
        /// EnumConditionHelper.m_tips_table_dict as built in RegisterServerEvents. A type whose
        /// table entry names several storages appears in the list of each of them.
        /// </summary>
        private Dictionary<string, List<int>> storage_for_tips = new Dictionary<string, List<int>>();

        /// <summary>
        /// Builds storage_for_tips and subscribes one argument-less listener per storage name.
        /// Example: if the table maps type 6 to a string that parses to task and item, and type 7
        /// to task alone, storage_for_tips becomes task to [6, 7] and item to [6], and the events
        /// Storage_task and Storage_item are listened for.
        /// </summary>
        public void RegisterServerEvents()
        {
            // storage_for_tips is cleared first so that a repeated call rebuilds the type lists
            // instead of appending the same types to them a second time.
            action_dict.Clear();
            storage_for_tips.Clear();

            foreach (KeyValuePair<int, string> pair in EnumConditionHelper.m_tips_table_dict)
            {
                // DataParserHelper splits the table's string value into storage names, so one tips
                // type can depend on several storages.
                List<string> listString = DataParserHelper.getStringListFromString(pair.Value);
                foreach (string str in listString)
                {
                    // A list is created the first time a storage name is seen. A type whose string
                    // names the same storage twice is added twice here, and the duplicate is
                    // filtered later by OnServerUpdateTips.
                    if (!storage_for_tips.ContainsKey(str))
                    {
                        storage_for_tips.Add(str , new List<int>());
                    }
                    storage_for_tips[str].Add(pair.Key);
                }
            }

            foreach (string str in storage_for_tips.Keys)
            {
                // The foreach variable is scoped per iteration in current C#, so each lambda keeps
                // its own storage name. The Storage_ event carries no argument, and the name
                // reaches OnServerUpdateTips only through this capture.
                System.Action action = () => { OnServerUpdateTips(str); };
                NotifyMgr.AddListener("Storage_" + str, action);
                // The action rather than the name is the key because every lambda is a separate
                // object, so keys never collide. The name is kept so RemoveListener knows which
                // event the action was added to.
                action_dict.Add(action, "Storage_" + str);
            }

            // Raising UpdateTipsManager with a storage name queues the same types as the matching
            // Storage_ event. Raising it with an empty string triggers an immediate refresh of
            // every type.
            NotifyMgr.AddListener<string>("UpdateTipsManager", OnServerUpdateTips);
            NotifyMgr.AddListener("UI_SignOut", this.OnSignOut);
        }

        /// <summary>
        /// Removes only the listeners recorded in action_dict, which are the Storage_ ones. The
        /// UpdateTipsManager and UI_SignOut listeners are not stored there, so they stay subscribed
        /// after this call.
        /// </summary>
        public void UnRegisterServerEvents()
        {
            foreach (KeyValuePair<System.Action, string> pair in action_dict)
            {
                NotifyMgr.RemoveListener(pair.Value, pair.Key);
            }
            // Cleared after the loop rather than inside it, because removing entries from a
            // Dictionary while enumerating it throws InvalidOperationException.
            action_dict.Clear();
        }

        /// <summary>
        /// Clears the three tree collections so no tip of the previous account stays visible.
        /// item_score and update_list keep their contents, and getTipsValue returns 0 for every key
        /// until CreateTipsDict rebuilds the tree.
        /// </summary>
        private void OnSignOut()
        {
            tips_result.Clear();
            tips_dict.Clear();
            tips_parent.Clear();
        }

        /// <summary>
        /// Queues the tips types tied to a storage name for the next FixedUpdate batch. An empty
        /// name instead refreshes every type at once, and an unknown name is ignored.
        /// </summary>
        private void OnServerUpdateTips(string storage_name)
        {
            // The empty-name path refreshes active flags and dynamic children right away but does
            // not call UpdateDictCount. Counts read through getTipsValue therefore keep their
            // previous values until UpdateDictCount runs again.
            if (storage_name == string.Empty)
            {
                UpdateTipsDict(0);
                return;
            }

            if (storage_for_tips.ContainsKey(storage_name))
            {
                foreach(int tips_type in storage_for_tips[storage_name])
                {
                    // List.Contains keeps each type once per batch. Several storage events
                    // arriving within one 0.1 second window therefore cost a single UpdateTipsDict
                    // call per type.
                    if (!update_list.Contains(tips_type))
                    {
                        update_list.Add(tips_type);
                    }
                }
            }
        }

        /// <summary>
        /// Value of timer when the last batch window closed. The next batch runs once timer has
        /// moved 0.1 seconds past it.
        /// </summary>
        private float lastupdate;
        /// <summary>
        /// Sum of Time.deltaTime over all FixedUpdate calls. Inside FixedUpdate Unity returns the
        /// fixed step, so this tracks fixed-step time since the component started.
        /// </summary>
        private float timer;

        /// <summary>
        /// Drains update_list in batches. With a 0.02 second fixed step, timer reaches lastupdate +
        /// 0.1 about every fifth call, so storage events arriving in between are merged into one
        /// pass.
        /// </summary>
        private void FixedUpdate()
        {
            timer += Time.deltaTime;
            if (timer >= lastupdate + 0.1f)
            {
                if (update_list.Count > 0)
                {
                    // Each queued type refreshes only its own nodes through the filter argument.
                    // Counts are recomputed once after all of them, because UpdateDictCount walks
                    // the entire tree whatever changed.
                    foreach (int tips_type in update_list)
                    {
                        UpdateTipsDict(tips_type);
                    }
                    UpdateDictCount();
                    update_list.Clear();
                }
                // Set even when nothing was pending, so the 0.1 second window restarts on every
                // check rather than only after real work.
                lastupdate = timer;
            }
        }

        /// <summary>
        /// Backing field for the lazily created singleton; it stays null until Instance is first
        /// read.
        /// </summary>
        private static TipsManager _instance;
        /// <summary>
        /// First access creates a GameObject named TipsManager, adds this component, subscribes it
        /// to the server events and marks it DontDestroyOnLoad so it survives scene changes.
        /// Unity's overloaded == treats a destroyed component as null, so if the object is
        /// destroyed, the next access builds and registers a new one. The tree stays empty until
        /// CreateTipsDict is called.
        /// </summary>
        public static TipsManager Instance
        {
            get
            {
                // auto init
                if (_instance == null)
                {
                    GameObject go = new GameObject("TipsManager");
                    _instance = go.AddComponent<TipsManager>();
                    _instance.RegisterServerEvents();
                    DontDestroyOnLoad(go);
                }
                return _instance;
            }
        }
        /// <summary>
        /// Memo of subtree counts by key, filled by getTipsCount. It is cleared at the start of
        /// UpdateDictCount, so an entry read between passes holds the last pass's sum.
        /// </summary>
        public Dictionary<string, int> tips_result = new Dictionary<string, int>();
        /// <summary>
        /// Every tip node by key. Config nodes use the config id as key; dynamic nodes use
        /// getTipsKeyStr or an explicit key made of a parent key, an underscore and an index.
        /// </summary>
        public Dictionary<string, TipsItem> tips_dict = new Dictionary<string, TipsItem>();
        /// <summary>
        /// Parent key to the keys of its children, used by getTipsCount to sum counts. A parent
        /// entry can exist before, or without, a tips_dict node of the same key.
        /// </summary>
        public Dictionary<string, List<string>> tips_parent = new Dictionary<string, List<string>>();
        /// <summary>
        /// Item id to equipment score, filled by the type 28 condition so each item's score is
        /// computed once. AddArg1Tips type 28 removes ids that are no longer in the item list.
        /// </summary>
        public Dictionary<int, int> item_score = new Dictionary<int, int>();
        /// <summary>
        /// Rebuilds the tree from scratch: one node per tips_config, keyed by its config id and
        /// linked into its parent's child list when the parent string is not empty. A full active
        /// refresh and count pass follow. Config nodes get no arg1 or arg2 here, and UpdateTipsDict
        /// expands only nodes whose arg1 and arg2 are both zero.
        /// </summary>
        public void CreateTipsDict()
        {
            tips_result.Clear();
            tips_dict.Clear();
            tips_parent.Clear();

            foreach (tips_config config in PrototypeStorage.Instance.dict_tips_config.Values)
            {
                TipsItem tipsItem = new TipsItem();
                tipsItem.tips_id = config.id;
                tipsItem.tips_type = config.tips_type;
                tipsItem.parent = config.parent.ToString();
                
                tipsItem.key = config.id.ToString();
                // Dictionary.Add throws on a repeated key, so two configs with the same id would
                // stop the rebuild partway with the tree half filled.
                tips_dict.Add(tipsItem.key, tipsItem);
                if (tipsItem.parent != string.Empty)
                {
                    if (!tips_parent.ContainsKey(tipsItem.parent))
                    {
                        tips_parent.Add(tipsItem.parent, new List<string>());
                    }
                    tips_parent[tipsItem.parent].Add(tipsItem.key);
                }

            }

            // The order matters: active flags and dynamic children must exist before
            // UpdateDictCount sums them, or every count would be 0.
            UpdateTipsDict(0);
            UpdateDictCount();
        }

        /// <summary>
        /// Returns the subtree count of the node whose key getTipsKeyStr builds, or 0 when that
        /// node is absent. Example: getTipsValue(1, 42) reads key 1_42. The value is the one stored
        /// by the last UpdateDictCount, not a fresh computation.
        /// </summary>
        public int getTipsValue(int tips_type, int arg1 = 0, int arg2 = 0)
        {
            string key = getTipsKeyStr(tips_type, arg1, arg2);
            if (tips_dict.ContainsKey(key))
            {
                return tips_dict[key].count;
            }
			return 0;
        }

        /// <summary>
        /// Answers from active flags alone, so the result reflects the last UpdateTipsDict even if
        /// UpdateDictCount has not run since. Only nodes of type 28 are considered, including
        /// dynamic ones.
        /// </summary>
        public bool hasNewEquip()
        {
            foreach (TipsItem tipsItem in tips_dict.Values)
            {
                if (tipsItem.tips_type == 28 && tipsItem.active > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recomputes active flags for all nodes, or only those of one tips type when filter is
        /// non-zero, and then expands seed nodes into per-entity children. Nodes with tips_type 0
        /// or below are never evaluated and keep their active value.
        /// </summary>
        public void UpdateTipsDict(int filter = 0)
        {
            List<TipsItem> list_add_arg1 = new List<TipsItem>();

            // Writing a field of an existing TipsItem does not count as modifying the dictionary,
            // so the foreach stays valid. New nodes are added only in the second loop.
            foreach (TipsItem tipsItem in tips_dict.Values)
            {
                if (tipsItem.tips_type > 0)
                {
                    if (filter == 0 || tipsItem.tips_type == filter)
                    {
                        // Nodes are evaluated with their own arg1 and arg2, so dynamic children
                        // created in earlier passes are re-checked too. A child that is no longer
                        // active drops to 0 here, and UpdateDictCount removes it later.
                        bool active = isActive(tipsItem.tips_type, tipsItem.arg1, tipsItem.arg2);
						tips_dict[tipsItem.key].active = active ? 1 : 0;
                        // Only nodes with both arguments zero act as seeds. Children created by
                        // AddTipsItem carry a non-zero argument and so are not expanded again.
                        if (tipsItem.arg1 == 0 && tipsItem.arg2 == 0)
                        {
                            list_add_arg1.Add(tipsItem);
                        }
                    }
                }
            }

            // Expansion runs after the scan because AddArg1Tips adds to tips_dict, and adding
            // during the foreach above would throw InvalidOperationException.
            foreach (TipsItem tipsItem in list_add_arg1)
            {
                if (filter == 0 || tipsItem.tips_type == filter)
                {
                    AddArg1Tips(tipsItem.tips_type, tipsItem.parent);
				}
			}
		}

        /// <summary>
        /// Recomputes every node's count, then removes dynamic nodes (arg1 non-zero) whose count is
        /// 0. Each removed node is unlinked from its parent's child list and loses its own child
        /// list. Config nodes stay even when their count is 0.
        /// </summary>
        public void UpdateDictCount()
        {
            // The memo must be emptied first, otherwise getTipsCount would return the previous
            // pass's sums unchanged.
            tips_result.Clear();
            List<string> list_remove = new List<string>();
            // Keys are copied into a list so the walk does not enumerate tips_dict itself. Removal
            // is deferred to the second loop, which works from list_remove.
            List<string> keys = new List<string>(tips_dict.Keys);
            foreach (string key in keys)
            {
                // Because getTipsCount memoises, key order does not matter. A parent visited
                // before its children computes them recursively, and the later visit of each child
                // hits the cache.
                tips_dict[key].count = getTipsCount(key);

                // Example: key 1_42 with active 0 and no children gets count 0 and is pruned. The
                // next UpdateTipsDict recreates it if the mail becomes active again.
                if (tips_dict[key].arg1 != 0 && tips_dict[key].count == 0)
                {
                    list_remove.Add(key);
                }
            }

            foreach (string key in list_remove)
            {
                string parent = tips_dict[key].parent;
                // The parent may have no child list, or its list may no longer hold this key,
                // hence both checks before removing.
                if (parent != string.Empty && (tips_parent.ContainsKey(parent) && tips_parent[parent].Contains(key)))
                {
                    tips_parent[parent].Remove(key);
                }

                // A node with count 0 has only children with count 0, since counts never go
                // negative. Those children with arg1 non-zero are removed in this same loop, so
                // dropping the list here only discards the links.
                if (tips_parent.ContainsKey(key))
                {
                    tips_parent.Remove(key);
                }

                tips_dict.Remove(key);
            }
        }

        /// <summary>
        /// Returns a node's own active value plus the counts of all its descendants, memoised in
        /// tips_result. Example: node 6 with active 0 and children 6_101 and 6_102, each active 1
        /// with no children, yields 2. The key must be in tips_dict unless it is already memoised,
        /// otherwise the indexer throws KeyNotFoundException.
        /// </summary>
        public int getTipsCount(string key)
        {
            if (tips_result.ContainsKey(key))
            {
                return tips_result[key];
            }
            int res = 0;
            
            res += tips_dict[key].active;

            if (tips_parent.ContainsKey(key))
            {
                List<string> childen = tips_parent[key];
                foreach (string child in childen)
                {
                    res += getTipsCount(child);
                }
            }
            tips_result.Add(key, res);
            return res;
        }

        /// <summary>
        /// A tip is active when it is not marked read and its condition holds, and then either its
        /// event is newer than the last read or the server enabled it. Example: type 21 with arg1 5
        /// needs the ladder unlocked and arg1 above 0. IsNewTime returns false for 21, so the
        /// answer comes from the tips_info entry with parameter 5 and a non-zero enable flag.
        /// </summary>
        public bool isActive(int tips_type, int arg1 = 0, int arg2 = 0)
        {
            // 1. 检查已经阅读
            if (IsRead(tips_type, arg1, arg2))
            {
                // Being read wins over every other check, so a tip marked read stays off even
                // while its condition holds.
                return false;
            }
            // 2. 检查条件
            if (checkCondition(tips_type, arg1, arg2))
            {
                // Types without their own time rule reach the default branch of IsNewTime and
                // count as new, so for them the condition alone decides.
                if (IsNewTime(tips_type, arg1, arg2))
                {
                    return true;
                }
                if (isServerEnable(tips_type, arg1, arg2))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the parameter string matched against tips_info.parameter. Examples: (5,0) gives
        /// 5, (5,3) gives 5_3, (0,3) gives _3. Arguments of 0 or below are left out, so (0,0) gives
        /// an empty string.
        /// </summary>
        public string getTipsArgStr(int arg1 = 0, int arg2 = 0)
        {
            string str_arg = string.Empty;
            if (arg1 > 0)
            {
                str_arg += arg1.ToString();
            }
            if (arg2 > 0)
            {
                str_arg = str_arg + "_" + arg2.ToString();
            }

            return str_arg;
        }

        /// <summary>
        /// Builds a node key from the type and any positive arguments. Examples: (28,3,1024) gives
        /// 28_3_1024, (6,101) gives 6_101, and (9) gives 9. A zero arg1 is skipped, so (28,0,7) and
        /// (28,7,0) both give 28_7.
        /// </summary>
        public string getTipsKeyStr(int tips_type, int arg1 = 0, int arg2 = 0)
        {
            string key = tips_type.ToString();
            if (arg1 > 0)
            {
                key = key + "_" + arg1.ToString();
            }

            if (arg2 > 0)
            {
                key = key + "_" + arg2.ToString();
            }

            return key;
        }

        /// <summary>
        /// Returns the ticks of the read time stored for this tips type, taken from the first
        /// tips_info of that type whose read_time parses. arg1 and arg2 are not used, so all
        /// entities of one type share one read time. Without such an entry it falls back to the
        /// character's create_time, and to 0 when that does not parse either.
        /// </summary>
        private long GetReadTime(int tips_type, int arg1 = 0, int arg2 = 0)
        {
            DateTime dateTime1 = new DateTime();
            foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
            {
                if (info.tips_type == tips_type)
                {
                    // TryParse follows the current culture. An entry whose string does not parse
                    // is skipped, and the search continues with later entries of the same type.
                    if (DateTime.TryParse(info.read_time, out dateTime1 ))
                    {
                        return dateTime1.Ticks;
                    }
                }
            }

            if (DateTime.TryParse(DataStorage.Instance.my_character_info.create_time, out dateTime1))
            {
                return dateTime1.Ticks;
            }

            return 0;
        }

        /// <summary>
        /// Creates a node or, when the key already exists, only overwrites its active flag. The
        /// existing node's parent, arguments and links stay as they were. An empty key means the
        /// key is built from the type and arguments.
        /// </summary>
        private void AddTipsItem(int tips_type, int arg1, int arg2, int active, string parent, string key = "")
        {
            if (key == string.Empty)
            {
                key = getTipsKeyStr(tips_type, arg1, arg2);
            }

            if (tips_dict.ContainsKey(key))
            {
                tips_dict[key].active = active;
            }
            else
            {
                TipsItem tipsItem = new TipsItem();
                // Dynamic nodes get tips_id 0; only nodes built by CreateTipsDict carry a config
                // id.
                tipsItem.tips_id = 0;
                tipsItem.tips_type = tips_type;
                tipsItem.parent = parent;
                tipsItem.active = active;
                tipsItem.key = key;
                tipsItem.arg1 = arg1;
                tipsItem.arg2 = arg2;
                tips_dict.Add(key, tipsItem);
                // The parent's child list is created on demand, so a child may be linked under a
                // key that has no tips_dict node. Such a parent is never summed, because
                // UpdateDictCount only visits keys present in tips_dict and their descendants.
                if (tipsItem.parent != string.Empty)
                {
                    if (!tips_parent.ContainsKey(tipsItem.parent))
                    {
                        tips_parent.Add(tipsItem.parent, new List<string>());
                    }
                    tips_parent[tipsItem.parent].Add(tipsItem.key);
                }
            }
        }

        /// <summary>
        /// Expands one seed node into per-entity children. Most branches add, for every candidate
        /// entity that passes isActive, a child whose arg1 is the entity id, with active 1 and the
        /// tips type as a string for its parent key. Branches 11, 14, 20, 28, 30, 31, 32 and 40
        /// build a further level through AddArg2Tips. The parent argument is the seed's parent key
        /// and only branches 14, 28, 30, 31, 32 and 37 use it. The method always returns false.
        /// </summary>
        private bool AddArg1Tips(int tips_type, string parent)
        {
            switch (tips_type)
            {
                // Mail tips: one candidate per mail in the player's mail list, with the mail id as
                // arg1.
                case 1:
                    foreach (mail_info mailinfo in DataStorage.Instance.my_mail_info_arr)
                    {
                        if (isActive(tips_type, mailinfo.id))
                        {
                            AddTipsItem(tips_type, mailinfo.id, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                // Notice tips, like activity tips below, try the whole config table. isActive
                // filters out entries that fall outside their time window.
                case 2:
                    foreach (notice_config mailinfo in PrototypeStorage.Instance.dict_notice_config.Values)
                    {
                        if (isActive(tips_type, mailinfo.id))
                        {
                            AddTipsItem(tips_type, mailinfo.id, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                case 3:
                    foreach (activity_config mailinfo in PrototypeStorage.Instance.dict_activity_config.Values)
                    {
                        if (isActive(tips_type, mailinfo.id))
                        {
                            AddTipsItem(tips_type, mailinfo.id, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                // The task branches 6, 7 and 46 to 50 differ only in the task type they keep.
                // checkCondition repeats the type test and also requires that the task is absent
                // from the player's task list.
                case 6:
                    foreach (task_config task in PrototypeStorage.Instance.dict_task_config.Values)
                    {
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_MAINLINE)
                        {
                            if (isActive(tips_type, task.id))
                            {
                                AddTipsItem(tips_type, task.id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                case 7:
                    foreach (task_config task in PrototypeStorage.Instance.dict_task_config.Values)
                    {
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_BRANCH)
                        {
                            if (isActive(tips_type, task.id))
                            {
                                AddTipsItem(tips_type, task.id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                case 46:
                    foreach (task_config task in PrototypeStorage.Instance.dict_task_config.Values)
                    {
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_AD)
                        {
                            if (isActive(tips_type, task.id))
                            {
                                AddTipsItem(tips_type, task.id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                case 47:
                    foreach (task_config task in PrototypeStorage.Instance.dict_task_config.Values)
                    {
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_DAILY)
                        {
                            if (isActive(tips_type, task.id))
                            {
                                AddTipsItem(tips_type, task.id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                case 48:
                    foreach (task_config task in PrototypeStorage.Instance.dict_task_config.Values)
                    {
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_NORMAL)
                        {
                            if (isActive(tips_type, task.id))
                            {
                                AddTipsItem(tips_type, task.id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                case 49:
                    foreach (task_config task in PrototypeStorage.Instance.dict_task_config.Values)
                    {
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_GUILD_PRAY)
                        {
                            if (isActive(tips_type, task.id))
                            {
                                AddTipsItem(tips_type, task.id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                case 50:
                    foreach (task_config task in PrototypeStorage.Instance.dict_task_config.Values)
                    {
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_EQUIP_COMP)
                        {
                            if (isActive(tips_type, task.id))
                            {
                                AddTipsItem(tips_type, task.id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                // Skill unlock tips: one candidate per skill_unlock_config id. checkCondition
                // rejects entries whose next_skill is set.
                case 8:
                    foreach (skill_unlock_config skill_unlock in PrototypeStorage.Instance.dict_skill_unlock_config.Values)
                    {
                        if (isActive(tips_type, skill_unlock.id))
                        {
                            AddTipsItem(tips_type, skill_unlock.id, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                // Skill slots 1 to 3, the only indices for which checkCondition type 9 can return
                // true.
                case 9:
                    for (int index = 1; index <= 3; index++)
                    {
                        if (isActive(tips_type, index))
                        {
                            AddTipsItem(tips_type, index, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                // The same three slots for type 10, whose condition reads pvp_slot_id instead of
                // slot_id.
                case 10:
                    for (int index = 1; index <= 3; index++)
                    {
                        if (isActive(tips_type, index))
                        {
                            AddTipsItem(tips_type, index, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                // Two levels: rune children go under key 11_<skill id> first, and the skill node
                // itself is added with active 0 only when at least one rune child was added. The
                // skill node's count therefore comes entirely from its runes. Example: skill 300
                // with two eligible runes gives 11_300 a count of 2.
                case 11:
                    foreach (skill_info skill in DataStorage.Instance.my_skill_info_arr)
                    {
                        if (AddArg2Tips(tips_type, skill.skill_id, tips_type.ToString() + "_" + skill.skill_id.ToString()))
                        {
                            AddTipsItem(tips_type, skill.skill_id, 0, 0, tips_type.ToString());
                        }
                    }
                    break;
                // Only the first sub-level of each tower level is a candidate, and the tower level
                // rather than the config id becomes arg1.
                case 12:
                    foreach (sky_tower_config tower in PrototypeStorage.Instance.dict_sky_tower_config.Values)
                    {
                        if (tower.sub_level == 1)
                        {
                            if (isActive(tips_type, tower.tower_level))
                            {
                                AddTipsItem(tips_type, tower.tower_level, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                // Pets are pre-filtered by raw level here, and checkCondition repeats the same
                // level test.
                case 13:
                    foreach (pet_config pet in PrototypeStorage.Instance.dict_pet_config.Values)
                    {
                        if (DataGetHelper.GetConditionValue((int)ENUM_CONDITION.ENUM_CONDITION_RAW_LEVEL) >= pet.unlock_level)
                        {
                            if (isActive(tips_type, pet.id))
                            {
                                AddTipsItem(tips_type, pet.id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                // Own pets only (friend_id 0). Star-up children go under the seed's parent key
                // plus the pet id, while the pet node itself gets the default key 14_<pet id> with
                // active 1 under 14.
                case 14:
                    foreach (pet_info pet in DataStorage.Instance.my_pet_info_arr)
                    {
                        if (pet.friend_id == 0)
                        {
                            if (AddArg2Tips(tips_type, pet.pet_id, parent + "_" + pet.pet_id.ToString()))
                            {
                                AddTipsItem(tips_type, pet.pet_id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                // Adventure tips: one candidate per adventure record. checkCondition asks whether
                // that adventure has finished.
                case 15:
                    foreach (pet_adventure_info pet_adventure in DataStorage.Instance.my_pet_adventure_info_arr)
                    {
                        if (isActive(tips_type, pet_adventure.id))
                        {
                            AddTipsItem(tips_type, pet_adventure.id, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                // Awaken tips over the player's own pets, with the pet id as arg1.
                case 16:
                    foreach (pet_info pet in DataStorage.Instance.my_pet_info_arr)
                    {
                        if (pet.friend_id == 0)
                        {
                            if (isActive(tips_type, pet.pet_id))
                            {
                                AddTipsItem(tips_type, pet.pet_id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                // Four fixed daily-limit kinds are tried. Each becomes a child whose arg1 is the
                // enum value cast to int, which checkCondition casts back.
                case 17:
                    if (isActive(tips_type, (int)ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_SUPER_SHOP))
                    {
                        AddTipsItem(tips_type, (int)ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_SUPER_SHOP, 0, 1, tips_type.ToString());
                    }
                    if (isActive(tips_type, (int)ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_SECRET_SHOP))
                    {
                        AddTipsItem(tips_type, (int)ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_SECRET_SHOP, 0, 1, tips_type.ToString());
                    }
                    if (isActive(tips_type, (int)ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_GUILD_SHOP))
                    {
                        AddTipsItem(tips_type, (int)ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_GUILD_SHOP, 0, 1, tips_type.ToString());
                    }

                    if (isActive(tips_type, (int)ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_DAILY_SHOP))
                    {
                        AddTipsItem(tips_type, (int)ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_DAILY_SHOP, 0, 1, tips_type.ToString());
                    }
                    break;
                // Friend records are grouped in several lists and every record is tried. A
                // character that appears in more than one list only updates the same 19_<id> node
                // again.
                case 19:
                    foreach (List<friends_info> friend_list in DataStorage.Instance.dict_friends_info_arr.Values)
                    {
                        foreach (friends_info friend in friend_list)
                        {
                            if (isActive(tips_type, friend.my_character_id))
                            {
                                AddTipsItem(tips_type, friend.my_character_id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                // Gift children are linked straight under 20 with no per-friend node. Their keys
                // are 20_<character id>_<gift type>, and the gift type runs from 1 to 2.
                case 20:
                    foreach (friends_gift_log_info friend in DataStorage.Instance.my_friends_gift_log_info_arr)
                    {
                        AddArg2Tips(tips_type, friend.my_character_id, tips_type.ToString());
                    }
                    break;
                // Ladder tips come from the server's tips_info list. Each entry of type 21
                // supplies a character id in its parameter string, and a parameter that does not
                // parse leaves 0, which checkCondition rejects.
                case 21:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type)
                        {
                            int character_id = 0;
                            int.TryParse(info.parameter, out character_id);
                            if (isActive(tips_type, character_id))
                            {
                                AddTipsItem(tips_type, character_id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                // Types 22, 23, 25, 26, 29 and 35 create no children here; their config nodes
                // carry the state on their own.
                case 22:
                    break;
                case 23:
                    break;
                case 24:
                    foreach (guild_received_application_info info in DataStorage.Instance.my_guild_received_application_info_arr)
                    {
                        if (isActive(tips_type, info.character_id))
                        {
                            AddTipsItem(tips_type, info.character_id, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                case 25:
                    break;
                case 26:
                    break;
                // Equipment comparison. item_score is first trimmed to items still in the item
                // list. Then eight slot nodes keyed <parent>_1 to <parent>_8 are created with
                // active 0 and linked under the seed's grandparent key plus the same index, and
                // each gets one child per bag item that beats the equipped one.
                case 28:
                    {
                        // Keys are copied because entries are removed from item_score inside the
                        // loop.
                        List<int> remove_list_1 = new List<int>(item_score.Keys);
                        foreach (int id in remove_list_1)
                        {
                            bool found = false;
                            foreach (item_info item in DataStorage.Instance.my_item_info_arr)
                            {
                                if (item.id == id)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                item_score.Remove(id);
                            }
                        }

                        // The seed's parent must be a node in tips_dict, otherwise the indexer
                        // throws KeyNotFoundException. Example: seed parent 200 whose own parent
                        // is 100 gives slot node 200_3 linked under 100_3.
                        string tips_type_str = tips_dict[parent].parent;
                        for (int i = 1; i <= 8; i++)
                        {
                            AddTipsItem(tips_type, i, 0, 0, tips_type_str + "_" + i.ToString(), parent + "_" + i.ToString());
                            AddArg2Tips(tips_type, i, parent + "_" + i.ToString());
                        }
                    }
                    break;
                case 29:
                    break;
                // Slot upgrade: eight slot nodes keyed <parent>_<i> under the seed's parent. Each
                // gets the upgrade children that AddArg2Tips finds for that equipment type.
                case 30:

                    for (int i = 1; i <= 8; i++)
                    {
                        AddTipsItem(tips_type, i, 0, 0, parent, parent + "_" + i.ToString());
                        AddArg2Tips(tips_type, i, parent + "_" + i.ToString());
                    }
                    break;
                case 35:
                    break;
                // Jewel sockets use the same layout as type 28: slot nodes go under the
                // grandparent key plus the index, and socket children 1 to 4 come from
                // AddArg2Tips.
                case 31:
                    {
                        string tips_type_str = tips_dict[parent].parent;
                        for (int i = 1; i <= 8; i++)
                        {
                            AddTipsItem(tips_type, i, 0, 0, tips_type_str + "_" + i.ToString(), parent + "_" + i.ToString());
                            AddArg2Tips(tips_type, i, parent + "_" + i.ToString());
                        }

                        break;
                    }
                // Socket unlock tips repeat the type 31 layout, with the socket to unlock as arg2.
                case 32:
                    {
                        string tips_type_str = tips_dict[parent].parent;
                        for (int i = 1; i <= 8; i++)
                        {
                            AddTipsItem(tips_type, i, 0, 0, tips_type_str + "_" + i.ToString(), parent + "_" + i.ToString());
                            AddArg2Tips(tips_type, i, parent + "_" + i.ToString());
                        }

                        break;
                    }
                // Pet slots 1 to 5, the five indices that checkCondition type 36 handles.
                case 36:
                    for (int i = 1; i <= 5; i++)
                    {
                        if (isActive(tips_type, i))
                        {
                            AddTipsItem(tips_type, i, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                // Each of eight slot nodes <parent>_<i> is created with active 0 under the seed's
                // parent. When isActive holds, an active child with the default key 37_<i> is
                // added beneath it. If 37_<i> already exists, only its active flag is updated.
                case 37:
                    for (int i = 1; i <= 8; i++)
                    {
                        AddTipsItem(tips_type, i, 0, 0, parent, parent + "_" + i.ToString());
                        if (isActive(tips_type, i))
                        {
                            AddTipsItem(tips_type, i, 0, 1, parent + "_" + i.ToString());
                        }
                    }
                    break;
                // Same pattern as the other task branches, but checkCondition 39 tests a battle
                // count instead of the task type.
                case 39:
                    foreach (task_config task in PrototypeStorage.Instance.dict_task_config.Values)
                    {
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_LUOYIN)
                        {
                            if (isActive(tips_type, task.id))
                            {
                                AddTipsItem(tips_type, task.id, 0, 1, tips_type.ToString());
                            }
                        }
                    }
                    break;
                // Twelve group nodes 40_1 to 40_12 with active 0 under 40. AddArg2Tips also tries
                // arg2 0, whose key equals the group node's own key, so that case sets the group
                // node's active flag to 1. Example: isActive(40, 3, 0) true makes 40_3 active,
                // while 40_3_1 to 40_3_4 are separate children.
                case 40:
                    for (int i = 1; i <= 12; i++)
                    {
                        AddTipsItem(tips_type, i, 0, 0, tips_type.ToString());
                        AddArg2Tips(tips_type, i, tips_type.ToString() + "_" + i.ToString());
                    }
                    break;
                // Types 41 and 42 cover group indices 1 to 12, the same range that their condition
                // scans.
                case 41:
                    for (int i = 1; i <= 12; i++)
                    {
                        if (isActive(tips_type, i))
                        {
                            AddTipsItem(tips_type, i, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                case 42:
                    for (int i = 1; i <= 12; i++)
                    {
                        if (isActive(tips_type, i))
                        {
                            AddTipsItem(tips_type, i, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                // Chapter tips try every configured chapter, with the chapter id as arg1.
                case 43:
                    foreach (story_chapter_config story_chapter in PrototypeStorage.Instance.dict_story_chapter_config.Values)
                    {
                        if (isActive(tips_type, story_chapter.id))
                        {
                            AddTipsItem(tips_type, story_chapter.id, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                // Two nodes per qualifying chapter. A story-type node with active 0 goes under 44,
                // keyed by getTipsKeyStr of the story type and the chapter. The active 44 node is
                // linked beneath that key, so the chapter's count flows from 44_<id> through the
                // story-type node up to 44.
                case 44:
                    foreach (story_chapter_config story_chapter in PrototypeStorage.Instance.dict_story_chapter_config.Values)
                    {
                        if (isActive(tips_type, story_chapter.id))
                        {
                            AddTipsItem((int)EnumTipsType.ENUM_TIPS_TYPE_STORY, story_chapter.id, 0, 0, tips_type.ToString());
                            AddTipsItem(tips_type, story_chapter.id, 0, 1, ((int)EnumTipsType.ENUM_TIPS_TYPE_STORY).ToString() + "_" + story_chapter.id.ToString());
                        }
                    }
                    break;
                // Guild tech tips, types 55 and 56, try every tech config entry. Their conditions
                // pick out the next level to learn and the level already held.
                case 55:
                    foreach (guild_tech_config config in PrototypeStorage.Instance.dict_guild_tech_config.Values)
                    {
                        if (isActive(tips_type, config.id))
                        {
                            AddTipsItem(tips_type, config.id, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
                case 56:
                    foreach (guild_tech_config config in PrototypeStorage.Instance.dict_guild_tech_config.Values)
                    {
                        if (isActive(tips_type, config.id))
                        {
                            AddTipsItem(tips_type, config.id, 0, 1, tips_type.ToString());
                        }
                    }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Adds grandchildren keyed &lt;type&gt;_&lt;arg1&gt;_&lt;arg2&gt; with active 1 under the
        /// given parent key. Returns true when at least one was added. Types without a branch,
        /// including 29, add nothing and return false.
        /// </summary>
        private bool AddArg2Tips(int tips_type, int arg1, string parent)
        {
            bool ret = false;
            switch (tips_type)
            {
                case 28:
                    foreach (item_info i_item in DataStorage.Instance.my_item_info_arr)
                    {
                        // Candidates are unequipped bag items (bag 1, part 0, amount above 0). The
                        // item id becomes arg2, so each better item gets its own child under the
                        // slot node.
                        if (i_item.bag == 1 && i_item.part == 0 && i_item.amount > 0 && isActive(tips_type, arg1, i_item.id))
                        {
                            AddTipsItem(tips_type, arg1, i_item.id, 1, parent);
                            ret = true;
                        }
                    }
                    break;
                case 29:
                    break;
                case 30:
                    foreach (equipslot_info slot in DataStorage.Instance.my_equipslot_info_arr)
                    {
                        // The target grade is the slot's current grade plus one, matching the
                        // grade + 1 test in checkCondition type 30.
                        if (slot.equip_type == arg1 && isActive(tips_type, arg1, slot.grade + 1))
                        {
                            AddTipsItem(tips_type, arg1, slot.grade + 1, 1, parent);
                            ret = true;
                        }
                    }
                    break;
                case 31:
                    // Socket indices 1 to 4, matching the four slot fields checked by the
                    // condition.
                    for (int i = 1; i <= 4; i++)
                    {
                        if (isActive(tips_type, arg1, i))
                        {
                            AddTipsItem(tips_type, arg1, i, 1, parent);
                            ret = true;
                        }
                    }
                    break;
                case 32:
                    for (int i = 1; i <= 4; i++)
                    {
                        if (isActive(tips_type, arg1, i))
                        {
                            AddTipsItem(tips_type, arg1, i, 1, parent);
                            ret = true;
                        }
                    }
                    break;
                case 11:
                    foreach (rune_config config in PrototypeStorage.Instance.dict_rune_config.Values)
                    {
                        // Only runes configured for this skill are tried, and the rune id becomes
                        // arg2.
                        if (config.skillid == arg1)
                        {
                            if (isActive(tips_type, arg1, config.id))
                            {
                                AddTipsItem(tips_type, arg1, config.id, 1, parent);
                                ret = true;
                            }
                        }
                    }
                    break;
                case 14:
                    // Star targets 1 to 7. checkCondition accepts only the one equal to the pet's
                    // current star plus one, so at most one child is added per pet.
                    for (int i = 1; i <= 7; i++)
                    {
                        if (isActive(tips_type, arg1, i))
                        {
                            AddTipsItem(tips_type, arg1, i, 1, parent);
                            ret = true;
                        }
                    }
                    break;
                case 20:
                    // Gift types 1 and 2 are tried for this friend.
                    for (int i = 1; i <= 2; i++)
                    {
                        if (isActive(tips_type, arg1, i))
                        {
                            AddTipsItem(tips_type, arg1, i, 1, parent);
                            ret = true;
                        }
                    }
                    break;
                case 40:
                    // The loop starts at 0. arg2 0 yields the key 40_<arg1>, which is the group
                    // node itself, so its active flag is set rather than a new node being added.
                    // Indices 1 to 4 add real children.
                    for (int i = 0; i <= 4; i++)
                    {
                        if (isActive(tips_type, arg1, i))
                        {
                            AddTipsItem(tips_type, arg1, i, 1, parent);
                            ret = true;
                        }
                    }
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Per-type rule deciding whether a tip's subject exists and can be acted on. Most branches
        /// begin with a system-unlock gate that returns false while the system is locked. Types
        /// without a branch, and branches that fall through to break, return false.
        /// </summary>
        private bool checkCondition(int tips_type, int arg1 = 0, int arg2 = 0)
        {
            switch (tips_type)
            {
                case 1:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_MAIL))
                    {
                        return false;
                    }
                    // A mail tip needs only the mail to still be in the list; whether it is new is
                    // judged later by IsNewTime.
                    foreach (mail_info info in DataStorage.Instance.my_mail_info_arr)
                    {
                        if (info.id == arg1)
                        {
                            return true;
                        }
                    }
                    break;
                // Notice window: a start time that is empty or 0 means no window, and the notice
                // qualifies. Otherwise now must be at or after the start and, if an expiry is set,
                // before it. Example: start 10:00 and expiry 12:00 give true at 11:00 and false at
                // 12:00. DateTime.Parse throws on a malformed time string.
                case 2:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_MAIL))
                    {
                        return false;
                    }
                    foreach (notice_config config in PrototypeStorage.Instance.dict_notice_config.Values)
                    {
                        if (config.id == arg1)
                        {
                            if (config.starttime != string.Empty && config.starttime != "0" )
                            {
                                DateTime dateTime1 = DateTime.Parse(config.starttime);
                                DateTime dateTime2 = DateTime.Now;
                                if (dateTime2.CompareTo(dateTime1) >= 0)
                                {
                                    if (config.expiretime != string.Empty && config.expiretime != "0")
                                    {
                                        DateTime dateTime3 = DateTime.Parse(config.expiretime);
                                        if (dateTime3.CompareTo(DateTime.Now) > 0)
                                        {
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                    break;                
                // Activities use the same window rule as notices, without the mail unlock gate.
                case 3:
                    foreach (activity_config config in PrototypeStorage.Instance.dict_activity_config.Values)
                    {
                        if (config.id == arg1)
                        {
                            if (config.starttime != string.Empty && config.starttime != "0")
                            {
                                DateTime dateTime1 = DateTime.Parse(config.starttime);
                                DateTime dateTime2 = DateTime.Now;
                                if (dateTime2.CompareTo(dateTime1) >= 0)
                                {
                                    if (config.expiretime != string.Empty && config.expiretime != "0")
                                    {
                                        DateTime dateTime3 = DateTime.Parse(config.expiretime);
                                        if (dateTime3.CompareTo(DateTime.Now) > 0)
                                        {
                                            return true;
                                        }
                                    }
                                    else
                                    {
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                    break;
                case 4:
                    if (DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_SENT_ONLINE_AWARD) == 0)
                    {
                        return true;
                    }
                    break;
                case 5:
                    // Both values must hold: the once-only sign-in days below 8 and the new-player award
                    // not yet sent.
                    if (DataGetHelper.GetConditionValue((int)ENUM_CONDITION.ENUM_CONDITION_SIGNIN_ONCE) < 8 && DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_SENT_NEW_PLAYER_AWARD) == 0)
                    {
                        return true;
                    }
                    break;
                // Task tips require four things: the config exists, the task is absent from
                // my_task_info_arr, the config type matches this tip type, and the task's
                // condition value reaches condition_num. Example: condition_num 10 qualifies with
                // a value of 10, not with 9.
                case 6:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_TASK))
                    {
                        return false;
                    }
                    if (PrototypeStorage.Instance.dict_task_config.ContainsKey(arg1))
                    {
                        task_config task = PrototypeStorage.Instance.dict_task_config[arg1];
                        // Any task_info with this id blocks the tip, whatever state that record
                        // holds.
                        foreach (task_info info in DataStorage.Instance.my_task_info_arr)
                        {
                            if (info.task_id == arg1)
                            {
                                return false;
                            }
                        }
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_MAINLINE && DataGetHelper.GetConditionValue(task.condition_type) >= task.condition_num)
                        {
                            return true;
                        }
                    }
                    break;
                case 7:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_TASK))
                    {
                        return false;
                    }
                    if (PrototypeStorage.Instance.dict_task_config.ContainsKey(arg1))
                    {
                        task_config task = PrototypeStorage.Instance.dict_task_config[arg1];
                        foreach (task_info info in DataStorage.Instance.my_task_info_arr)
                        {
                            if (info.task_id == arg1)
                            {
                                return false;
                            }
                        }
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_BRANCH && DataGetHelper.GetConditionValue(task.condition_type) >= task.condition_num)
                        {
                            return true;
                        }
                    }
                    break;
                // Besides the banner activity, this type needs the TEMP_TASK_OPENING property
                // above 0 before any task is looked at.
                case 46:
                    if (!UIFeatureActivity.CheckActivityIsActive((int)ENUM_BANNER_FUNCTION.ENUM_BANNER_FUNCTION_TEMP_TASK))
                    {
                        return false;
                    }
                    if (DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_TEMP_TASK_OPENING) > 0 && PrototypeStorage.Instance.dict_task_config.ContainsKey(arg1))
                    {
                        task_config task = PrototypeStorage.Instance.dict_task_config[arg1];
                        foreach (task_info info in DataStorage.Instance.my_task_info_arr)
                        {
                            if (info.task_id == arg1)
                            {
                                return false;
                            }
                        }
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_AD && DataGetHelper.GetConditionValue(task.condition_type) >= task.condition_num)
                        {
                            return true;
                        }
                    }
                    break;
                case 47:
                    if (!UIFeatureActivity.CheckActivityIsActive((int)ENUM_BANNER_FUNCTION.ENUM_BANNER_FUNCTION_TEMP_TASK_DAILY))
                    {
                        return false;
                    }

                    if (PrototypeStorage.Instance.dict_task_config.ContainsKey(arg1))
                    {
                        task_config task = PrototypeStorage.Instance.dict_task_config[arg1];
                        foreach (task_info info in DataStorage.Instance.my_task_info_arr)
                        {
                            if (info.task_id == arg1)
                            {
                                return false;
                            }
                        }
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_DAILY && DataGetHelper.GetConditionValue(task.condition_type) >= task.condition_num)
                        {
                            return true;
                        }
                    }
                    break;
                case 48:
                    if (!UIFeatureActivity.CheckActivityIsActive((int)ENUM_BANNER_FUNCTION.ENUM_BANNER_FUNCTION_TEMP_TASK_NORMAL))
                    {
                        return false;
                    }
                    if (PrototypeStorage.Instance.dict_task_config.ContainsKey(arg1))
                    {
                        task_config task = PrototypeStorage.Instance.dict_task_config[arg1];
                        foreach (task_info info in DataStorage.Instance.my_task_info_arr)
                        {
                            if (info.task_id == arg1)
                            {
                                return false;
                            }
                        }
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_NORMAL && DataGetHelper.GetConditionValue(task.condition_type) >= task.condition_num)
                        {
                            return true;
                        }
                    }
                    break;
                case 49:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_GUILD_PRAY))
                    {
                        return false;
                    }
                    if (PrototypeStorage.Instance.dict_task_config.ContainsKey(arg1))
                    {
                        task_config task = PrototypeStorage.Instance.dict_task_config[arg1];
                        foreach (task_info info in DataStorage.Instance.my_task_info_arr)
                        {
                            if (info.task_id == arg1)
                            {
                                return false;
                            }
                        }
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_GUILD_PRAY && DataGetHelper.GetConditionValue(task.condition_type) >= task.condition_num)
                        {
                            return true;
                        }
                    }
                    break;
                case 50:
                    if (!UIFeatureActivity.CheckActivityIsActive((int)ENUM_BANNER_FUNCTION.ENUM_BANNER_FUNCTION_TEMP_TASK_JEWEL))
                    {
                        return false;
                    }
                    if (PrototypeStorage.Instance.dict_task_config.ContainsKey(arg1))
                    {
                        task_config task = PrototypeStorage.Instance.dict_task_config[arg1];
                        foreach (task_info info in DataStorage.Instance.my_task_info_arr)
                        {
                            if (info.task_id == arg1)
                            {
                                return false;
                            }
                        }
                        if (task.type == (int)ENUM_TASK_TYPE.ENUM_TASK_TYPE_EQUIP_COMP && DataGetHelper.GetConditionValue(task.condition_type) >= task.condition_num)
                        {
                            return true;
                        }
                    }
                    break;
                // Skill unlock: a config with next_skill set never qualifies. For the matching
                // owned skill, a level-1 config on a level-1 skill qualifies at once. Otherwise
                // the owned level must be exactly one below the config level, and the account
                // level, career and character id checks must all pass. Example: a config of level
                // 3 needs an owned level of 2.
                case 8:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_SKILL))
                    {
                        return false;
                    }
                    if (PrototypeStorage.Instance.dict_skill_unlock_config.ContainsKey(arg1))
                    {
                        skill_unlock_config unlock_skill = PrototypeStorage.Instance.dict_skill_unlock_config[arg1];
                        if (unlock_skill.next_skill > 0)
                        {
                            return false;
                        }
                        foreach (skill_info info in DataStorage.Instance.my_skill_info_arr)
                        {
                            if (info.skill_id == unlock_skill.skill_id)
                            {
                                // This early return skips the account checks below for level-1
                                // entries.
                                if (info.skill_level == 1 && unlock_skill.skill_level == 1)
                                {
                                    return true;
                                }
                                else if (info.skill_level != (unlock_skill.skill_level - 1))
                                {
                                    return false;
                                }

                                if (DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_LEVEL) >= unlock_skill.unlock_level &&
                                    DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_CAREER) >= unlock_skill.profession &&
                                    DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_CHARACTER_ID) == unlock_skill.career)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    break;
                // Slot n (1 to 3) qualifies once the account level reaches that slot's unlock
                // level and no owned skill sits in slot n. An arg1 outside 1 to 3, or a level
                // still too low, falls through to false.
                case 9:
                    {
                        if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_SKILL))
                        {
                            return false;
                        }
                        skill_slot_unlock_setting config = PrototypeStorage.Instance.s_skill_slot_unlock_setting;
                        if (arg1 == 1 && DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_LEVEL) >= config.skill_slot_1_unlock_level)
                        {
                            foreach (skill_info info in DataStorage.Instance.my_skill_info_arr)
                            {
                                if (info.slot_id == 1)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                        else if (arg1 == 2 && DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_LEVEL) >= config.skill_slot_2_unlock_level)
                        {
                            foreach (skill_info info in DataStorage.Instance.my_skill_info_arr)
                            {
                                if (info.slot_id == 2)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                        else if (arg1 == 3 && DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_LEVEL) >= config.skill_slot_3_unlock_level)
                        {
                            foreach (skill_info info in DataStorage.Instance.my_skill_info_arr)
                            {
                                if (info.slot_id == 3)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                        break;
                    }
                // Mirrors type 9 with the arena gate added and pvp_slot_id in place of slot_id.
                case 10:
                    {
                        if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_SKILL))
                        {
                            return false;
                        }
                        if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_ARENA))
                        {
                            return false;
                        }
                        skill_slot_unlock_setting config = PrototypeStorage.Instance.s_skill_slot_unlock_setting;
                        if (arg1 == 1 && DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_LEVEL) >= config.skill_slot_1_unlock_level)
                        {
                            foreach (skill_info info in DataStorage.Instance.my_skill_info_arr)
                            {
                                if (info.pvp_slot_id == 1)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                        else if (arg1 == 2 && DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_LEVEL) >= config.skill_slot_2_unlock_level)
                        {
                            foreach (skill_info info in DataStorage.Instance.my_skill_info_arr)
                            {
                                if (info.pvp_slot_id == 2)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                        else if (arg1 == 3 && DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_LEVEL) >= config.skill_slot_3_unlock_level)
                        {
                            foreach (skill_info info in DataStorage.Instance.my_skill_info_arr)
                            {
                                if (info.pvp_slot_id == 3)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                        break;
                    }
                // Rune tips: false as soon as the player owns a rune with id arg2. Otherwise the
                // player must own skill arg1, rune arg2 must be configured for that skill, and its
                // cost string must pass CheckConditionString.
                case 11:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_RUNE))
                    {
                        return false;
                    }
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_RUNE_BOOK))
                    {
                        return false;
                    }
                    foreach (rune_info info in DataStorage.Instance.my_rune_info_arr)
                    {
                        if (info.rune_id == arg2)
                        {
                            return false;
                        }
                    }
                    foreach (skill_info skill in DataStorage.Instance.my_skill_info_arr)
                    {
                        if (skill.skill_id == arg1 && PrototypeStorage.Instance.dict_rune_config.ContainsKey(arg2))
                        {
                            rune_config rune = PrototypeStorage.Instance.dict_rune_config[arg2];
                            if (rune.skillid == arg1 && DataGetHelper.CheckConditionString(rune.cost))
                            {
                                return true;
                            }
                        }
                    }
                    break;
                case 12:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_TOWER))
                    {
                        return false;
                    }
                    foreach (sky_tower_config tower_config in PrototypeStorage.Instance.dict_sky_tower_config.Values)
                    {
                        // The comparison is strict, so a max stage equal to unlock_stage does not
                        // qualify.
                        if (tower_config.tower_level == arg1 && tower_config.sub_level == 1 && DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_HEROMODE_MAX_STAGE) > tower_config.unlock_stage)
                        {
                            return true;
                        }
                    }
                    break;
                // Pet summon: false if an own pet (friend_id 0) with this id exists. Otherwise the
                // pet needs its unlock level and at least its combine count of pieces. The piece
                // count is read as a condition value at EnumIDFrom_Condition plus the pet id.
                case 13:
                    {
                        if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_PET))
                        {
                            return false;
                        }
                        int piece_prototype_id = (int)EnumIDFrom.EnumIDFrom_Condition + arg1;
                        foreach (pet_info info in DataStorage.Instance.my_pet_info_arr)
                        {
                            if (info.pet_id == arg1 && info.friend_id == 0)
                            {
                                return false;
                            }
                        }
                        if (PrototypeStorage.Instance.dict_pet_config.ContainsKey(arg1))
                        {
                            pet_config config = PrototypeStorage.Instance.dict_pet_config[arg1];
                            if (DataGetHelper.GetConditionValue((int)ENUM_CONDITION.ENUM_CONDITION_RAW_LEVEL) >= config.unlock_level)
                            {
                                int piece_count = UIFeaturePet.GetPetPieceCombineCount(arg1, config.rare);
                                if (DataGetHelper.GetConditionValue(piece_prototype_id) >= piece_count)
                                {
                                    return true;
                                }
                            }
                        }
                        break;
                    }
                // Star up: arg2 must equal the own pet's star plus one, and target 6 also needs
                // awaken to be non-zero. The pet's pieces plus a second condition value, whose id
                // is offset by the pet's rare, must reach the star-up cost. The pet level must
                // also reach its current star's cap. Example: a pet at star 2 is checked only for
                // arg2 3.
                case 14:
                    {
                        if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_PET))
                        {
                            return false;
                        }
                        int piece_prototype_id = (int)EnumIDFrom.EnumIDFrom_Condition + arg1;
                        foreach (pet_info info in DataStorage.Instance.my_pet_info_arr)
                        {
                            if (info.friend_id == 0 && info.pet_id == arg1 && info.star + 1 == arg2)
                            {
                                if(arg2 == 6 && info.awaken == 0)
                                {
                                    return false;
                                }
                                int nextPiece = UIFeaturePet.GetPetStarUpNeedPieceCount(info);
                                if (DataGetHelper.GetConditionValue(piece_prototype_id) + DataGetHelper.GetConditionValue(391000 + info.rare) >= nextPiece
                                    && info.level >= UIFeaturePet.GetCurrentPetStarMaxLevel(info.star))
                                {
                                    return true;
                                }
                            }
                        }
                        break;
                    }
                case 15:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_PET))
                    {
                        return false;
                    }
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_PET_ADVENTURE))
                    {
                        return false;
                    }

                    foreach (pet_adventure_info adventure in DataStorage.Instance.my_pet_adventure_info_arr)
                    {
                        if (adventure.id == arg1)
                        {
                            bool isFinish = UIFeaturePet.CheckAdventureHaveFinished(adventure);
                            return isFinish;
                        }
                    }
                    break;
                case 16:
                    {
                        if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_PET_AWAKEN))
                        {
                            return false;
                        }
                        foreach (pet_info info in DataStorage.Instance.my_pet_info_arr)
                        {
                            if (info.pet_id == arg1 && info.friend_id == 0 && UIFeaturePet.CheckCanWakeUp(info))
                            {
                                return true;
                            }
                        }
                        break;
                    }
                // Shop tips: arg1 is cast back to ENUM_DAILY_LIMIT, and the tip holds while uses
                // remain. An arg1 of 0 never qualifies.
                case 17:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_SHOP))
                    {
                        return false;
                    }
                    if (arg1 > 0 )
                    {
                        if (UIFeatureSysCost.GetLeftCanUseTime((ENUM_DAILY_LIMIT)arg1) > 0)
                        {
                            return true;
                        }
                    }
                    break;
                case 18:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_SHOP))
                    {
                        return false;
                    }
                    if (UIFeatureSysCost.GetLeftCanUseTime(ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_DAILY_GOLD_EXCHANGE) > 0)
                    {
                        return true;
                    }
                    break;                
                // A friend tip needs a record in which the friend (my_character_id) has the
                // current character as target with the FRIEND relationship.
                case 19:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_FRIEND))
                    {
                        return false;
                    }
                    foreach (List<friends_info> friend_list in DataStorage.Instance.dict_friends_info_arr.Values)
                    {
                        foreach (friends_info friend in friend_list)
                        {
                            if (friend.my_character_id == arg1 && friend.target_character_id == DataManager.my_character_id && friend.relationship == (int)ENUM_FRIENDS_RELATIONSHIP.ENUM_FRIENDS_RELATIONSHIP_FRIEND)
                            {
                                return true;
                            }
                        }
                    }                    
                    break;
                case 20:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_FRIEND))
                    {
                        return false;
                    }
                    foreach (friends_gift_log_info friend in DataStorage.Instance.my_friends_gift_log_info_arr)
                    {
                        if (friend.my_character_id == arg1 && friend.type == arg2 && friend.taken == 0)
                        {
                            return true;
                        }
                    }
                    break;
                // Any positive character id qualifies once the ladder is unlocked. Whether the tip
                // shows is then left to the server enable flag in isActive.
                case 21:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_LADDER))
                    {
                        return false;
                    }
                    if (arg1 > 0)
                    {
                        return true;
                    }
                    break;
                // Type 22 never qualifies, and type 23 below returns false on both of its paths.
                case 22:
                    return false;
                case 23:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_GUILD))
                    {
                        return false;
                    }
                    return false;
                case 24:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_GUILD))
                    {
                        return false;
                    }
                    foreach (guild_received_application_info application in DataStorage.Instance.my_guild_received_application_info_arr)
                    {
                        if (application.character_id == arg1)
                        {
                            return true;
                        }
                    }
                    break;
                // Types 25 and 26 qualify whenever the guild is unlocked. IsNewTime returns false
                // for them, so display is governed by IsRead and the server enable flag.
                case 25:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_GUILD))
                    {
                        return false;
                    }
                    return true;
                case 26:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_GUILD))
                    {
                        return false;
                    }
                    return true;
                // Donation tip: holds when the current character has its own guild request with
                // current above 0.
                case 27:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_GUILD))
                    {
                        return false;
                    }
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_GUILD_DONATE))
                    {
                        return false;
                    }
                    foreach (guild_request_info request in DataStorage.Instance.my_guild_request_info_arr)
                    {
                        if (request.character_id == DataManager.my_character_id && request.current > 0)
                        {
                            return true;
                        }
                    }
                    break;
                // Better equipment: score1 is the score of bag item arg2 when it is an unequipped
                // equip of part arg1, and score2 is the score of the first item equipped in part
                // arg1. The tip holds only when score1 is strictly higher. Example: 120 against
                // 100 gives true, and 100 against 100 gives false. With nothing equipped, score2
                // stays 0.
                case 28:
                    {
                        if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_BAG))
                        {
                            return false;
                        }
                        
                        int score1 = 0;
                        int score2 = 0;
                        foreach (item_info item in DataStorage.Instance.my_item_info_arr)
                        {
                            if (item.id == arg2 && item.bag == 1 && item.part == 0 && item.amount > 0)
                            {
                                if (PrototypeStorage.Instance.dict_equip_config.ContainsKey(item.item_id))
                                {
                                    equip_config config = PrototypeStorage.Instance.dict_equip_config[item.item_id];
                                    if (config.part == arg1)
                                    {
                                        // Scores are cached per item id so each Equipment is built
                                        // once. The explicit cast throws InvalidCastException if
                                        // GetItemByStorage returns another item kind.
                                        if (!item_score.ContainsKey(item.id))
                                        {
                                            Equipment equip = (Equipment)ItemManager.Instance.GetItemByStorage(item);
                                            item_score.Add(item.id, equip.Score);
                                        }
                                        score1 = item_score[item.id];
                                        break;
                                    }
                                }
                            }
                        }

                        // A part equal to arg1 marks an item as equipped in that slot, and only
                        // the first match is taken.
                        foreach (item_info item in DataStorage.Instance.my_item_info_arr)
                        {
                            if (item.bag == 1 && item.part == arg1 && item.amount > 0)
                            {
                                if (!item_score.ContainsKey(item.id))
                                {
                                    Equipment equip = (Equipment)ItemManager.Instance.GetItemByStorage(item);
                                    item_score.Add(item.id, equip.Score);
                                }
                                score2 = item_score[item.id];
                                break;
                            }
                        }

                        if (score1 > score2)
                        {
                            return true;
                        }
                        break;
                    }
                // Bag full: counts unequipped bag-1 items and compares them with the limit read as
                // a condition value. Reaching the limit exactly already counts.
                case 29:
                    {
                        if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_BAG))
                        {
                            return false;
                        }
                        int bag_limit = DataGetHelper.GetConditionValue((int)ENUM_BAG_TYPE.ENUM_BAG_TYPE_EQUIPMENT);

                        int bag_size = 0;
                        foreach (item_info item in DataStorage.Instance.my_item_info_arr)
                        {
                            if (item.bag == 1  && item.part == 0 &&  item.amount > 0)
                            {
                                bag_size += 1;
                            }
                        }
                        if (bag_size >= bag_limit)
                        {
                            return true;
                        }
                        break;
                    }
                // Slot upgrade: takes the equipped slot of type arg1 whose next grade is arg2. An
                // upgrade config must match the player's class, the grade and part, and have a
                // level limit the slot has reached. Its cost, minus entries with id 1, must pass
                // CheckConditionString.
                case 30:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_EQUIP_LEVELUP))
                    {
                        return false;
                    }
                    foreach (equipslot_info slot in DataStorage.Instance.my_equipslot_info_arr)
                    {
                        if (slot.item_id > 0 && slot.equip_type == arg1 && slot.grade + 1 == arg2)
                        {
                            foreach (equipslot_upgrade_config config in PrototypeStorage.Instance.dict_equipslot_upgrade_config.Values)
                            {
                                if (config.career == (int)PlayerManager.Instance.player.ClassType && config.grade == slot.grade && config.part == arg1 && slot.level >= config.levellimit)
                                {
                                    List<id_and_num> motiveList = DataParserHelper.getIdAndNumsFromString(config.upgrade_cost);
                                    string motive_string = string.Empty;
                                    foreach (id_and_num motive in motiveList)
                                    {
                                        if (motive.id != 1)
                                        {
                                            // Rebuilds the cost in the (id,num), form. Example:
                                            // parsed entries (1,500) and (7,3) give (7,3),.
                                            motive_string = motive_string + "(" + motive.id.ToString() + "," + motive.num.ToString() + "),";
                                        }
                                    }
                                    if (DataGetHelper.CheckConditionString(motive_string))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case 34:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_REBORN))
                    {
                        return false;
                    }
                    if (EvolveManager.Instance.CanRebirth)
                    {
                        return true;
                    }
                    break;
                case 33:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_CHANGE_PROFESSION))
                    {
                        return false;
                    }
                    if (EvolveManager.Instance.CanUpgrade)
                    {
                        return true;
                    }
                    break;
                case 35:
                    return true;
                // Jewel socket: first counts bag-2 jewels whose jewel type is not already socketed
                // in any equipped slot of type arg1, and with none left the result is false.
                // Otherwise the tip holds when such a slot has at least arg2 sockets and socket
                // arg2 is empty (0 or below).
                case 31:
                    {
                        if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_JEWEL))
                        {
                            return false;
                        }
                        int no_mapping_jewel = 0;
                        foreach (item_info item in DataStorage.Instance.my_item_info_arr)
                        {
                            if (item.bag == 2 && item.amount > 0)
                            {
                                bool found_jewel = false;
                                // A bag-2 item with no jewel config is never marked found, so it
                                // still counts toward no_mapping_jewel.
                                if (PrototypeStorage.Instance.dict_jewel_config.ContainsKey(item.item_id))
                                {
                                    jewel_config config = PrototypeStorage.Instance.dict_jewel_config[item.item_id];
                                    foreach (equipslot_info slot in DataStorage.Instance.my_equipslot_info_arr)
                                    {
                                        if (slot.item_id > 0 && slot.equip_type == arg1)
                                        {
                                            for (int i = 1; i <= 4; i++)
                                            {
                                                int slot_index = 0;
                                                if (i == 1)
                                                {
                                                    slot_index = slot.slot1;
                                                }
                                                if (i == 2)
                                                {
                                                    slot_index = slot.slot2;
                                                }
                                                if (i == 3)
                                                {
                                                    slot_index = slot.slot3;
                                                }
                                                if (i == 4)
                                                {
                                                    slot_index = slot.slot4;
                                                }
                                                if (PrototypeStorage.Instance.dict_jewel_config.ContainsKey(slot_index))
                                                {
                                                    jewel_config slot_out_config = PrototypeStorage.Instance.dict_jewel_config[slot_index];
                                                    if (slot_out_config.type == config.type)
                                                    {
                                                        found_jewel = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                if (!found_jewel)
                                {
                                    no_mapping_jewel++;
                                }
                            }
                        }
                        if (no_mapping_jewel == 0)
                        {
                            return false;
                        }

                        foreach (equipslot_info slot in DataStorage.Instance.my_equipslot_info_arr)
                        {
                            if (slot.item_id > 0 && slot.equip_type == arg1 && slot.slot_num >= arg2)
                            {
                                if (arg2 == 1 && slot.slot1 <= 0)
                                {
                                    return true;
                                }
                                else if (arg2 == 2 && slot.slot2 <= 0)
                                {
                                    return true;
                                }
                                else if (arg2 == 3 && slot.slot3 <= 0)
                                {
                                    return true;
                                }
                                else if (arg2 == 4 && slot.slot4 <= 0)
                                {
                                    return true;
                                }
                            }
                        }
                        break;
                    }
                // Socket unlock: arg2 is the next socket to open, so the slot must currently have
                // exactly arg2 - 1 sockets. Example: a slot with 2 sockets qualifies only for arg2
                // 3. The dictionary indexer throws if no jewelslot_unlock_config exists for arg2.
                case 32:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_JEWEL))
                    {
                        return false;
                    }
                    foreach (equipslot_info slot in DataStorage.Instance.my_equipslot_info_arr)
                    {
                        if (slot.item_id > 0 && slot.equip_type == arg1 && slot.slot_num == arg2 - 1 && arg2 <= 4 && arg2 >= 1)
                        {
                            jewelslot_unlock_config config = PrototypeStorage.Instance.dict_jewelslot_unlock_config[arg2];
                            if (DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_LEVEL) >= config.level && DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_REBORN)>=config.reborn)
                            {
                                return true;
                            }
                        }
                    }
                    break;
                // Pet slot: needs at least one pet with slot 0, an empty slot arg1, and the
                // character level at that slot's unlock level. Indices outside 1 to 5 fall through
                // to false.
                case 36:
                    {
                        if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_PET))
                        {
                            return false;
                        }
                        int my_pet_count = 0;
                        foreach (pet_info info in DataStorage.Instance.my_pet_info_arr)
                        {
                            if (info.slot == 0)
                            {
                                my_pet_count += 1;
                            }
                        }

                        if (my_pet_count == 0)
                        {
                            return false;
                        }

                        if (UIFeaturePet.CheckSlotHavePet(arg1) != null)
                        {
                            return false;
                        }

                        if (arg1 == 1)
                        {
                            return DataStorage.Instance.my_character_info.level >= PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot1_unlock_level;
                        }
                        else if (arg1 == 2)
                        {
                            return DataStorage.Instance.my_character_info.level >= PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot2_unlock_level;
                        }
                        else if (arg1 == 3)
                        {
                            return DataStorage.Instance.my_character_info.level >= PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot3_unlock_level;
                        }
                        else if (arg1 == 4)
                        {
                            return DataStorage.Instance.my_character_info.level >= PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot4_unlock_level;
                        }
                        else if (arg1 == 5)
                        {
                            return DataStorage.Instance.my_character_info.level >= PrototypeStorage.Instance.s_pet_slot_unlock_setting.pet_slot5_unlock_level;
                        }
                        break;
                    }
                case 37:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_EQUIP_LEVELUP))
                    {
                        return false;
                    }
                    // Only the first equipped slot of type arg1 is judged, and its answer is
                    // returned directly without looking at later slots.
                    foreach (equipslot_info slot in DataStorage.Instance.my_equipslot_info_arr)
                    {
                        if (slot.item_id > 0 && slot.equip_type == arg1)
                        {
                            if (slot.level < DataStorage.Instance.my_character_info.level)
                            {
                                // At a positive multiple of 10, the slot level also needs enough
                                // grade. Example: level 20 with grade 2 gives 1 < 2, so false.
                                // With grade 3, 2 < 2 fails and the tip holds.
                                if (slot.level > 0 && slot.level % 10 == 0 && slot.grade - 1 < (slot.level / 10))
                                {
                                    return false;
                                }
                                return true;
                            }
                            return false;
                        }
                    }
                    break;
                case 38:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_MARKET))
                    {
                        return false;
                    }
                    if (DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_CHEST_NUM) >= PrototypeStorage.Instance.s_market_setting.chest_max)
                    {
                        return true;
                    }

                    break;
                // Here the task is checked against the LUOYIN battle count rather than its own
                // condition_type, and a task present in my_task_info_arr blocks the tip.
                case 39:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_ARENA))
                    {
                        return false;
                    }
                    if (PrototypeStorage.Instance.dict_task_config.ContainsKey(arg1))
                    {
                        task_config task = PrototypeStorage.Instance.dict_task_config[arg1];
                        if (DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_LUOYIN_BATTLES) >= task.condition_num)
                        {
                            foreach (task_info info in DataStorage.Instance.my_task_info_arr)
                            {
                                if (info.task_id == arg1)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                    }
                    break;
                // Formation: star_id numbers four entries per group, so arg1 3 and arg2 2 give (3
                // - 1) * 4 + 2 = 10. An arg2 above 0 asks whether that unlock entry can be
                // activated; arg2 0 asks whether the group's formation can be doubled.
                case 40:
                    {
                        if (arg1 == 0 || SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_FROMATION_ID))
                        {
                            return false;
                        }
                        int star_id = (arg1 - 1) * 4 + arg2;
                        if (arg2 > 0)
                        {
                            if (PrototypeStorage.Instance.dict_formation_unlock_config.ContainsKey(star_id) && UIFeatureStarArray.CheckFormationUnLockCanActive(PrototypeStorage.Instance.dict_formation_unlock_config[star_id]))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            formation_config config = UIFeatureStarArray.GetStarFormationByStarId(arg1);
                            if (UIFeatureStarArray.CheckFormationCanDouble(config))
                            {
                                return true;
                            }
                        }
                        break;
                    }
                // Holds when any group below arg1 has some index 0 to 4 meeting the ELEMENT_ADD
                // condition. Group 1 therefore never qualifies, and arg1 12 runs up to 55 nested
                // checks.
                case 41:
                    for (int i = 1; i <= 12; i++)
                    {
                        if (i < arg1)
                        {
                            for (int j = 0; j <= 4; j++)
                            {
                                if (checkCondition((int)EnumTipsType.ENUM_TIPS_TYPE_ELEMENT_ADD, i, j))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    break;
                // The mirror of type 41 for groups above arg1, so group 12 never qualifies.
                case 42:
                    for (int i = 1; i <= 12; i++)
                    {
                        if (i > arg1)
                        {
                            for (int j = 0; j <= 4; j++)
                            {
                                if (checkCondition((int)EnumTipsType.ENUM_TIPS_TYPE_ELEMENT_ADD, i, j))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    break;
                // Chapter: the chapter's own condition must pass, and at least one of its stories
                // whose condition passes must be missing from my_story_info_arr.
                case 43:
                    {
                        if (!PrototypeStorage.Instance.dict_story_chapter_config.ContainsKey(arg1))
                        {
                            return false;
                        }
                        story_chapter_config config = PrototypeStorage.Instance.dict_story_chapter_config[arg1];
                        if (!DataGetHelper.CheckConditionString(config.condition))
                        {
                            return false;
                        }
                        foreach (story_config story in PrototypeStorage.Instance.dict_story_config.Values)
                        {
                            if (story.chapter == arg1 && DataGetHelper.CheckConditionString(story.condition))
                            {
                                bool isFinish = false;
                                foreach (story_info info in DataStorage.Instance.my_story_info_arr)
                                {
                                    if (info.story_id == story.id)
                                    {
                                        isFinish = true;
                                    }
                                }
                                if (!isFinish)
                                {
                                    return true;
                                }
                            }
                        }
                        break;
                    }
                // Chapter completion: the chapter is not yet recorded in
                // my_story_chapter_info_arr, and the finished stories of it reach the configured
                // count. A chapter with no configured stories gives 0 >= 0 and qualifies.
                case 44:
                    {
                        int finished_story = 0;
                        int max_story = 0;

                        if (arg1 == 0)
                        {
                            return false;
                        }

                        foreach (story_chapter_info info in DataStorage.Instance.my_story_chapter_info_arr)
                        {
                            if (info.chapter_id == arg1)
                            {
                                return false;
                            }
                        }

                        foreach (story_config story in PrototypeStorage.Instance.dict_story_config.Values)
                        {
                            if (story.chapter == arg1)
                            {
                                max_story += 1;
                            }
                        }

                        foreach (story_info story in DataStorage.Instance.my_story_info_arr)
                        {
                            if (story.chapter_id == arg1)
                            {
                                finished_story += 1;
                            }
                        }

                        if (finished_story >= max_story)
                        {
                            return true;
                        }
                        break;
                    }
                case 45:
                    if (DataStorage.Instance.my_guild_train_award_info_arr.Count > 0)
                    {
                        return true;
                    }
                    break;
                // The end time is the start plus the duration in minutes, and any training not yet
                // past its end keeps the tip on. DateTime.Parse throws on an unparseable
                // start_time.
                case 53:
                    if (DataStorage.Instance.my_guild_train_info_arr != null)
                    {
                        foreach (guild_train_info train in DataStorage.Instance.my_guild_train_info_arr)
                        {
                            DateTime endTime;
                            DateTime startTime = DateTime.Parse(train.start_time);
                            endTime = startTime.AddMinutes(train.duration);
                            if (!UIFeatureCommon.isOutDate(TimeManager.Now, endTime))
                            {
                                return true;
                            }
                        }
                    }
                    break;
                // Holds once the current character's request end_time lies in the past by the
                // local clock. Requests with unparseable times are skipped.
                case 54:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_GUILD_DONATE))
                    {
                        return false;
                    }
                    foreach (guild_request_info request in DataStorage.Instance.my_guild_request_info_arr)
                    {
                        if (request.character_id == DataManager.my_character_id)
                        {
                            DateTime endTime= new DateTime();
                            if (DateTime.TryParse(request.end_time, out endTime ))
                            {
                                if (endTime.Ticks < DateTime.Now.Ticks)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    return false;
                // Tech learning needs the current member's place at DEPUTY or above. With no
                // record of the tech skill, only its level-1 config qualifies; with a record, only
                // the config one level above it. Both paths need the guild level to reach the
                // config's condition, and int.Parse throws on non-numeric text.
                case 55:
                    {
                        if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_GUILD_TECH))
                        {
                            return false;
                        }
                        int myGuildLevel = DataStorage.Instance.my_guild_info.level;
                        if (UIFeatureGuild.GetMyGuildDetail() != null && UIFeatureGuild.GetMyGuildDetail().place >= (int)ENUM_GUILD_PLACE.ENUM_GUILD_PLACE_DEPUTY)
                        {
                            if (PrototypeStorage.Instance.dict_guild_tech_config.ContainsKey(arg1))
                            {
                                guild_tech_config config = PrototypeStorage.Instance.dict_guild_tech_config[arg1];
                                guild_tech_info tech = DataStorage.Instance.my_guild_tech_info_arr.Find((guild_tech_info i) =>
                                {
                                    return i.skill_id == config.skill_id;
                                });
                                if (tech == null)
                                {
                                    if (config.skill_level == 1)
                                    {
                                        int condition = int.Parse(config.condition);
                                        if (myGuildLevel >= condition)
                                        {
                                            return true;
                                        }
                                    }
                                }
                                else if (config.skill_level == tech.skill_level + 1)
                                {
                                    int condition = int.Parse(config.condition);
                                    if (myGuildLevel >= condition)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                        return false;
                    }
                // Holds for the config whose level equals the level already held for that tech
                // skill.
                case 56:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_GUILD_TECH))
                    {
                        return false;
                    }
                    if (PrototypeStorage.Instance.dict_guild_tech_config.ContainsKey(arg1))
                    {
                        guild_tech_config config = PrototypeStorage.Instance.dict_guild_tech_config[arg1];
                        guild_tech_info tech = DataStorage.Instance.my_guild_tech_info_arr.Find((guild_tech_info i) =>
                        {
                            return i.skill_id == config.skill_id;
                        });
                        if (tech != null && tech.skill_level == config.skill_level)
                        {
                            return true;
                        }
                    }
                    return false;
                // Guild sign-in: holds while the sign-in property is 0 or below.
                case 57:
                    if (SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_GUILD_PRAY))
                    {
                        return false;
                    }
                    if (DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_GUILD_SIGN_IN) <= 0)
                    {
                        return true;
                    }
                    return false;
                // Needs the banner activity, remaining task times, and enough diamonds for the
                // current task cost.
                case 58:
                    if (!UIFeatureActivity.CheckActivityIsActive((int)ENUM_BANNER_FUNCTION.ENUM_BANNER_FUNCTION_CAT_MODE))
                    {
                        return false;
                    }
                    if (UIFeatureActivity.GetLeftCatModeTaskTimes() > 0)
                    {
                        if (DataGetHelper.GetConditionValue((int)ENUM_CONDITION.ENUM_CONDITION_DIAMOND) >= UIFeatureActivity.GetCurrentCatModeTaskCost().CompleteValue)
                        {
                            return true;
                        }
                    }
                    return false;
                // Types 59 to 68 hold once their unlock list entry is unlocked. Type 67 also needs
                // an account level of at least 30.
                case 59:
                    if (SystemUnlockManager.CheckUnlock((int)ENUM_SYSTEM_UNLOCK_LIST.ENUM_SYSTEM_UNLOCK_LIST_ACHIEVEMENT))
                    {
                        return true;
                    }
                    break;
                case 60:
                    if (SystemUnlockManager.CheckUnlock((int)ENUM_SYSTEM_UNLOCK_LIST.ENUM_SYSTEM_UNLOCK_LIST_CHAT))
                    {
                        return true;
                    }
                    break;
                case 61:
                    if (SystemUnlockManager.CheckUnlock((int)ENUM_SYSTEM_UNLOCK_LIST.ENUM_SYSTEM_UNLOCK_LIST_TUPO))
                    {
                        return true;
                    }
                    break;
                case 62:
                    if (SystemUnlockManager.CheckUnlock((int)ENUM_SYSTEM_UNLOCK_LIST.ENUM_SYSTEM_UNLOCK_LIST_EVOLVE))
                    {
                        return true;
                    }
                    break;
                case 63:
                    if (SystemUnlockManager.CheckUnlock((int)ENUM_SYSTEM_UNLOCK_LIST.ENUM_SYSTEM_UNLOCK_LIST_ACTIVITY))
                    {
                        return true;
                    }
                    break;
                case 64:
                    if (SystemUnlockManager.CheckUnlock((int)ENUM_SYSTEM_UNLOCK_LIST.ENUM_SYSTEM_UNLOCK_LIST_FUWEN))
                    {
                        return true;
                    }
                    break;
                case 65:
                    if (SystemUnlockManager.CheckUnlock((int)ENUM_SYSTEM_UNLOCK_LIST.ENUM_SYSTEM_UNLOCK_LIST_LUOYIN))
                    {
                        return true;
                    }
                    break;
                case 66:
                    if (SystemUnlockManager.CheckUnlock((int)ENUM_SYSTEM_UNLOCK_LIST.ENUM_SYSTEM_UNLOCK_LIST_PET_BOOK))
                    {
                        return true;
                    }
                    break;
                case 67:
                    if (DataGetHelper.GetConditionValue((int)ENUM_ACCOUNT_PROPERTY.ENUM_ACCOUNT_PROPERTY_ACCOUNT_LEVEL) < 30)
                    {
                        return false;
                    }
                    if (SystemUnlockManager.CheckUnlock((int)ENUM_SYSTEM_UNLOCK_LIST.ENUM_SYSTEM_UNLOCK_LIST_TOWER))
                    {
                        return true;
                    }
                    break;
                case 68:
                    if (SystemUnlockManager.CheckUnlock((int)ENUM_SYSTEM_UNLOCK_LIST.ENUM_SYSTEM_UNLOCK_LIST_SECRET))
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Reads the server-side enable flag for types 21, 23, 25, 26, 51 and 52 from the first
        /// tips_info with a matching type and parameter string. A missing entry, and every other
        /// type, gives false. Example: type 21 with arg1 5 looks for parameter 5.
        /// </summary>
        private bool isServerEnable(int tips_type, int arg1 = 0, int arg2 = 0)
        {
            string arg = getTipsArgStr(arg1, arg2);
            switch (tips_type)
            {
                case 21:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.enable != 0;
                        }
                    }
                    break;
                case 23:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.enable != 0;
                        }
                    }
                    break;
                case 25:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.enable != 0;
                        }
                    }
                    break;
                case 26:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.enable != 0;
                        }
                    }
                    break;
                case 51:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.enable != 0;
                        }
                    }
                    break;
                case 52:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.enable != 0;
                        }
                    }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Reads the server read flag from the first tips_info with a matching type and parameter,
        /// and no entry means unread. Types without a lookup here, including 53, 54, 57 and 58, are
        /// never treated as read.
        /// </summary>
        private bool IsRead(int tips_type, int arg1 = 0, int arg2 = 0)
        {
            string arg = getTipsArgStr(arg1, arg2);
            switch (tips_type)
            {
                case 2:
                case 8:
                case 11:
                case 12:
                case 13:
                case 14:
                case 16:
                case 21:
                case 23:
                case 25:
                case 26:
                case 30:
                case 31:
                case 32:
                case 33:
                case 34:
                case 36:
                case 37:
                case 51:
                    // Parameter matching is exact, so a tip read with arguments (5,0) does not
                    // mark (5,3) as read.
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 52:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 53:
                    break;
                case 54:
                    break;
                case 55:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 56:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 57:
                    break;
                case 58:
                    break;
                case 59:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 60:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 61:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 62:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 63:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 64:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 65:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 66:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 67:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
                case 68:
                    foreach (tips_info info in DataStorage.Instance.my_tips_info_arr)
                    {
                        if (info.tips_type == tips_type && info.parameter == arg)
                        {
                            return info.read != 0;
                        }

                    }
                    break;
            }
            return false;
        }
        /// <summary>
        /// Decides whether the tip's event is newer than the type's last read time from
        /// GetReadTime. Types without a branch return true. Types 21, 23, 25, 26, 51 and 52 return
        /// false, so isActive defers to the server flag. The other branches compare a parsed event
        /// time with the read time.
        /// </summary>
        private bool IsNewTime(int tips_type, int arg1 = 0, int arg2 = 0)
        {
            long lastReadTime = GetReadTime(tips_type, arg1, arg2);
            switch (tips_type)
            {
                // Friend tips are new when the like time is after the last read time.
                case 19:
                    foreach (List<friends_info> friend_list in DataStorage.Instance.dict_friends_info_arr.Values)
                    {
                        foreach (friends_info friend in friend_list)
                        {
                            if (friend.my_character_id == arg1 && friend.target_character_id == DataManager.my_character_id && friend.relationship == (int)ENUM_FRIENDS_RELATIONSHIP.ENUM_FRIENDS_RELATIONSHIP_FRIEND)
                            {
                                DateTime dateTime1 = new DateTime();
                                if (DateTime.TryParse(friend.like_time, out dateTime1 ))
                                {
                                    if (dateTime1.Ticks > lastReadTime)
                                    {
                                        return true;
                                    }
                                }                                
                            }
                        }
                    }
                    break;
                case 2:
                    foreach (notice_config config in PrototypeStorage.Instance.dict_notice_config.Values)
                    {
                        if (config.id == arg1)
                        {
                            DateTime dateTime1 = new DateTime();
                            if (DateTime.TryParse(config.starttime, out dateTime1 ))
                            {
                                if (dateTime1.Ticks > lastReadTime)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    break;
                // Gift tips use a daily reset at 05:00: any untaken gift of type arg2 is new when
                // the latest reset lies after the last read. Example: at 03:00 the reset used is
                // the previous day's 05:00, and at 06:00 it is today's.
                case 20:
                    foreach (friends_gift_log_info friend in DataStorage.Instance.my_friends_gift_log_info_arr)
                    {
                        if (friend.type == arg2 && friend.taken == 0)
                        {                            
                            DateTime dateTime1 = TimeManager.Now;
                            // The string round trip keeps the date of TimeManager.Now and sets the
                            // time to 05:00. Parsing follows the current culture.
                            string time_str = dateTime1.ToString("yyyy-MM-dd") + " 05:00:00";
                            DateTime dateTime2 = DateTime.Parse(time_str);
                            if (dateTime1 < dateTime2) dateTime2 = dateTime2.AddDays(-1);
                            if (dateTime2.Ticks > lastReadTime)
                            {
                                return true;
                            }
                        }
                    }
                    break;
                // Any pending guild application newer than the last read time counts, not only the
                // one from arg1.
                case 24:
                    foreach (guild_received_application_info application in DataStorage.Instance.my_guild_received_application_info_arr)
                    {
                        DateTime dateTime1 = new DateTime();
                        if (DateTime.TryParse( application.request_time, out dateTime1 ))
                        {
                            if (dateTime1.Ticks > lastReadTime)
                            {
                                return true;
                            }
                        }
                    }
                    break;
                // Uses the request's last refresh time, and only for the current character's
                // request with current above 0.
                case 27:
                    foreach (guild_request_info request in DataStorage.Instance.my_guild_request_info_arr)
                    {
                        if (request.character_id == DataManager.my_character_id && request.current > 0)
                        {
                            DateTime dateTime1 = new DateTime();
                            if (DateTime.TryParse(request.last_refresh_time, out dateTime1))
                            {
                                if (dateTime1.Ticks > lastReadTime)
                                {
                                    return true;
                                }
                            }

                        }
                    }
                    break;
                case 35:
                    break;
                // Sign-in tips reset daily at 05:00 in the same way as gift tips.
                case 57:
                    {
                        DateTime dateTime1 = TimeManager.Now;
                        string time_str = dateTime1.ToString("yyyy-MM-dd") + " 05:00:00";
                        DateTime dateTime2 = DateTime.Parse(time_str);
                        if (dateTime1 < dateTime2) dateTime2 = dateTime2.AddDays(-1);
                        if (dateTime2.Ticks > lastReadTime)
                        {
                            return true;
                        }
                        return false;
                    }
                case 54:
                    foreach (guild_request_info request in DataStorage.Instance.my_guild_request_info_arr)
                    {
                        if (request.character_id == DataManager.my_character_id)
                        {
                            DateTime dateTime1 = new DateTime();
                            if (DateTime.TryParse(request.end_time, out dateTime1))
                            {
                                if (dateTime1.Ticks > lastReadTime)
                                {
                                    return true;
                                }
                            }

                        }
                    }
                    break;
                case 23:
                case 25:
                case 26:
                case 21:
                case 51:
                case 52:
                    return false;
                // Mail with an attachment is always new. Mail without one is new only if it
                // started after the last read time.
                case 1:
                    foreach (mail_info info in DataStorage.Instance.my_mail_info_arr)
                    {
                        if (info.id == arg1)
                        {
                            if (info.attachment == string.Empty)
                            {
                                DateTime dateTime1 = new DateTime();
                                if (DateTime.TryParse(info.start_time, out dateTime1 ))
                                {
                                    if (dateTime1.Ticks > lastReadTime)
                                    {
                                        return true;
                                    }
                                }                                
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                    break;

                // Activities are new when their start time is after the last read time. A start
                // time that does not parse leaves the tip off.
                case 3:
                    foreach (activity_config config in PrototypeStorage.Instance.dict_activity_config.Values)
                    {
                        if (config.id == arg1)
                        {
                            DateTime dateTime1 = new DateTime();
                            if (DateTime.TryParse(config.starttime, out dateTime1 ))
                            {
                                if (dateTime1.Ticks > lastReadTime)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    break;
                // Default true: any type not listed counts as new, leaving checkCondition and
                // IsRead to decide.
                default:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Logs every node's key, type, count and active flag in a single Debug.Log call. The
        /// counts shown are those from the last UpdateDictCount.
        /// </summary>
        public void DebugPrint()
        {
            string str = "======PRINT TIPS======\n";
            foreach (KeyValuePair<string, TipsItem> pair in tips_dict)
            {
                str += "[" + pair.Key + "]: type:" + pair.Value.tips_type + " count=" + pair.Value.count + " active=" + pair.Value.active + "\n";
            }
            str += "======PRINT TIPS END======\n";
            Debug.Log(str);
        }
    }
}
