/*
 * Tracks which game features are locked or unlocked for the player. It builds one status object
 * per unlock entry from the prototype config and re-checks them whenever character, statistic or
 * guild storage data changes. initial registers the storage listeners and rebuilds the static
 * dictionary. Its keys are the config id alone, or the id, "_" and a skill id (101) or tower level
 * (102). UpdateByStorage re-evaluates every entry through CheckUnlock and broadcasts key-based
 * notifications when a result flips. GetUnlock and IsLocked only read the dictionary, so their
 * answers reflect the last initial or storage update.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using WelriLix.Util.Notify;
namespace GameSystem
{
    public class SystemUnlockManager 
    {
        

        /// <summary>
        /// The registered flag keeps repeated calls, such as calling initial more than once, from
        /// adding each of the three listeners a second time.
        /// </summary>
        public static void RegisterServerEvents()
        {
            if(!registered)
            {
                registered = true;
                NotifyMgr.AddListener("Storage_my_character_info", UpdateByStorage);
                NotifyMgr.AddListener("Storage_my_character_statistic_info", UpdateByStorage);
                NotifyMgr.AddListener("Storage_my_guild_info", UpdateByStorage);
            }
        }

		/// <summary>
		/// This resets the registered flag, so RegisterServerEvents will add the
		/// listeners again afterwards.
		/// </summary>
		public void UnRegisterServerEvents()
		{
			NotifyMgr.RemoveListener("Storage_my_character_info", UpdateByStorage);
			NotifyMgr.RemoveListener("Storage_my_character_statistic_info", UpdateByStorage);
			NotifyMgr.RemoveListener("Storage_my_guild_info", UpdateByStorage);
			registered = false;
		}
			

        /// <summary>
        /// Clears and rebuilds every status from scratch, so it can be called again to refresh the
        /// list. Skill entries are filtered by the career in my_character_info at the moment of the
        /// call.
        /// </summary>
        public  static void initial()
        {
            RegisterServerEvents();

            m_unlock_dict.Clear();
            

            foreach (var cfg in PrototypeStorage.Instance.dict_system_unlock_config.Values)
            {
                // Config 101 expands into one entry per skill of the player's career, and 102 into
                // one entry per tower level. Config 103 produces no entry, and every other id
                // produces a single entry keyed by its id alone.
                switch (cfg.id)
                {
                    case 101:
                        {
                            //按技能id为key处理

                            foreach (var skill in PrototypeStorage.Instance.dict_skill_config.Values)
                            {
                                if (skill.career == DataStorage.Instance.my_character_info.career)
                                {
                                    // For example, config 101 with skill 2005 gives the key
                                    // "101_2005". Here arg holds the skill id, which CheckUnlock
                                    // compares against the learned skills.
                                    string key = cfg.id.ToString() + "_" + skill.id.ToString();
                                    SystemUnlockStatus status = new SystemUnlockStatus();

                                    status.enable = CheckUnlock(cfg.id, skill.id);
                                    status.id = cfg.id;
                                    status.arg = skill.id;
                                    status.mask_type = cfg.mask_type;
                                    status.show_unlock = cfg.show_unlock > 0;
                                    status.locked_text = cfg.locked_text.Replace("%skill_name%", skill.name);
                                    status.unlocked_text = cfg.unlocked_text.Replace("%skill_name%", skill.name);


                                    m_unlock_dict.Add(key, status);
                                }
                            }
                            break;
                        }
                    case 102:
                        {
                            //按层id为key处理

                            foreach (var tower in PrototypeStorage.Instance.dict_sky_tower_config.Values)
                            {
                                // The key uses tower_level, but arg stores tower.id. If two tower
                                // configs share a level, only the first one seen keeps the key
                                // "102_<level>", because of the ContainsKey check below.
                                string key = cfg.id.ToString() + "_" + tower.tower_level.ToString();
                                
                                if (!m_unlock_dict.ContainsKey(key))
                                {
                                    SystemUnlockStatus status = new SystemUnlockStatus();
                                    
                                    status.enable = CheckUnlock(cfg.id, tower.id);
                                    status.id = cfg.id;
                                    status.arg = tower.id;
                                    status.mask_type = cfg.mask_type;
                                    status.show_unlock = cfg.show_unlock > 0;
                                    status.locked_text = cfg.locked_text.Replace("%tower_level%", tower.tower_level.ToString());
                                    status.unlocked_text = cfg.unlocked_text.Replace("%tower_level%", tower.tower_level.ToString());
                                    
                                    
                                    m_unlock_dict.Add(key, status);
                                }
                            }
                            break;
                        }
                    case 103:
                        {
                            

                            break;
                        }
                    default:
                        {
                            // Plain entries set no arg. Their enable state comes only from the
                            // condition string of the config itself.
                            SystemUnlockStatus status = new SystemUnlockStatus();

                            status.enable = CheckNormalUnlock(cfg.id);
                            status.id = cfg.id;
                            status.mask_type = cfg.mask_type;
                            status.show_unlock = cfg.show_unlock > 0;
                            status.locked_text = cfg.locked_text;
                            status.unlocked_text = cfg.unlocked_text;
                            
                            m_unlock_dict.Add(cfg.id.ToString(), status);
                            break;
                        }
                }
            }
        }

        
        /// <summary>
        /// Runs on each of the three storage notifications. Only fields of the existing status
        /// objects are changed, so the dictionary is not modified while it is being enumerated.
        /// </summary>
        static void UpdateByStorage()
        {
            GameDebug.BeginSample("SystemUnlockManager.UpdateByStorage");
            
            foreach(var pair in m_unlock_dict)
            {
                // Entries without an arg reach the default branch of CheckUnlock, which ignores
                // arg and checks the config condition.
                bool result = CheckUnlock(pair.Value.id, pair.Value.arg);
                
                if(result != pair.Value.enable)
                {
                    pair.Value.enable = result;

                    // Every flip, in either direction, sends the key. The popup event below fires
                    // only when an entry with show_unlock turns from locked to unlocked.
                    NotifyMgr.Broadcast<string>("system_unlock_update", pair.Key);


                    if (pair.Value.show_unlock)
                    {
                        if (result)
                        {
                            NotifyMgr.Broadcast<string>("show_system_unlock", pair.Key);
                        }
                    }
                }
            }

            GameDebug.EndSample();
        }



        /// <summary>
        /// Returns null for a key that initial never created, including any key of a 103 config.
        /// </summary>
        public static SystemUnlockStatus  GetUnlock(string key)
        {
            if (m_unlock_dict.ContainsKey(key))
            {
                return m_unlock_dict[key];
            }
            return null;
        }

        /// <summary>
        /// The key is the enum's integer as text, so it matches only plain entries and never the
        /// "_" keys. An unknown key counts as not locked.
        /// </summary>
        public static bool IsLocked(ENUM_SYSTEM_UNLOCK e)
        {
            string key = ((int)e).ToString();
            if (m_unlock_dict.ContainsKey(key))
                return !m_unlock_dict[key].enable;
            return false;
        }
 
        //判断是否通过字符串key
        static bool CheckUnlock(string key)
        {
            int id = 0;
            int arg =0;

            if (key.Contains("_"))
            {
                string[] parts = key.Split('_');

                if (parts.Length == 2)
                {
                    int.TryParse(parts[0], out id);
                    int.TryParse(parts[1], out arg);
                }
            }
            else
            {
                int.TryParse(key, out id);
            }

            return CheckUnlock(id, arg);
        }

        //判断是否通过
        public static bool CheckUnlock(int id, int arg = 0)
        {
            switch (id)
            {
                case 101:
                {
                    foreach (var skill in DataStorage.Instance.my_skill_info_arr)
                    {
                        if (skill.skill_id == arg && skill.skill_level >= 1)
                            return true;
                    }
                    break;
                }
                case 102:
                {
                    if(PrototypeStorage.Instance.dict_sky_tower_config.ContainsKey(arg))
                    {
                        var cfg = PrototypeStorage.Instance.dict_sky_tower_config[arg];

                        if (DataGetHelper.GetConditionValue((int)ENUM_CONDITION.ENUM_CONDITION_CURRENT_PROGRESS) > cfg.unlock_stage)
                            return true;
                    }
                    break;
                }
                case 103:
                {
                    break;
                }
                default:
                {
                    return CheckNormalUnlock(id);
                }
            }

            return false;
        }

        /// <summary>
        /// An id missing from the unlock config counts as locked. Otherwise the config's condition
        /// string decides.
        /// </summary>
        static bool CheckNormalUnlock(int id)
        {
            if(!PrototypeStorage.Instance.dict_system_unlock_config.ContainsKey(id))
            {
                return false;
            }

            var cfg = PrototypeStorage.Instance.dict_system_unlock_config[id];

            if (DataGetHelper.CheckConditionString(cfg.condition))
                return true;
            

            return false;
        }

        /// <summary>
        /// Joins all entries into one string so they are logged with a single Debug.Log call. Each
        /// line shows the text that matches the entry's current state.
        /// </summary>
        public static void DebugPrint()
        {
            string s = "======PRINT SYSTEM UNLOCK======\n";

            foreach (var pair in m_unlock_dict)
            {
                if (pair.Value.enable)
                {
                    s +=  "[" + pair.Key + "]: unlocked text:" + pair.Value.unlocked_text + " enable=" + pair.Value.enable.ToString() + "\n";
                }
                else
                {
                    s +=  "[" + pair.Key + "]: locked text:" + pair.Value.locked_text + " enable=" + pair.Value.enable.ToString() + "\n";
                }
            }

            s += "======PRINT SYSTEM UNLOCK======\n";
            UnityEngine.Debug.Log(s);
        }
        
        /// <summary>
        /// Filled only by initial. Both its contents and the registration flag are static and
        /// shared by all instances.
        /// </summary>
        static Dictionary<string, SystemUnlockStatus> m_unlock_dict = new Dictionary<string, SystemUnlockStatus>();
        /// <summary>
        /// Set by RegisterServerEvents and cleared by UnRegisterServerEvents.
        /// </summary>
        static bool registered = false;
        

		public SystemUnlockManager ()
		{
		}
    }
}
