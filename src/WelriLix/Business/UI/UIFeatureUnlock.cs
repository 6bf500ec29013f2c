/*
 * Keeps a static map from unlock key to the UI objects, as (panel instance ID, object ID), that a
 * locked feature covers, and keeps their lock state in step with GameSystem.SystemUnlockManager.
 * Add registers an object and at once writes its locked text, mask type and lock flag. Later, the
 * system_unlock_update notification re-applies the flag to every object under a key,
 * show_system_unlock shows the unlocked text, and panel unload drops that panel's entries. OnStart
 * must run before notifications arrive, and OnEnd removes the listeners and clears the map;
 * isEnable gates these and Add.
 */
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Util;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public static class UIFeatureUnlock
    {
        #region 成员属性

        /// <summary>
        /// 系统是否启用
        /// </summary>
        public static bool isEnable = true;
        /// <summary>
        /// 系统解锁状态
        /// </summary>
        private static GameSystem.SystemUnlockStatus _unlockStatus;
        /// <summary>
        /// UI物体字典
        /// </summary>
        private static Dictionary<string, List<Pair<int/*UI面板实例ID*/, int/*物体ID*/>>> objDict = new Dictionary<string, List<Pair<int, int>>>();

        #endregion

        #region 公有方法

        public static void OnStart()
        {
            if (!isEnable)
                return;

            //监听系统解锁更新消息
            UINotifyMgr.Register<string>(system_unlock_update, "system_unlock_update");
            //监听系统解锁提示消息
            UINotifyMgr.Register<string>(show_system_unlock, "show_system_unlock");
            //UI卸载移除UI物体
            UINotifyMgr.Register<int>(Remove, "UI_UnloadUIPanel");
        }
        public static void OnEnd()
        {
            if (!isEnable)
                return;

            //取消监听系统解锁更新消息
            UINotifyMgr.Remove<string>(system_unlock_update);
            //取消监听系统解锁提示消息
            UINotifyMgr.Remove<string>(show_system_unlock);
            //UI卸载移除UI物体
            UINotifyMgr.Remove<int>(Remove);
            //清空UI物体字典
            objDict.Clear();
        }
        /// <summary>
        /// 添加UI物体
        /// </summary>
        /// <param name="id"></param>
        /// <param name="holderInsID"></param>
        /// <param name="objID_Con"></param>
        /// <param name="objID_Txt"></param>
        /// <param name="optional"></param>
        public static void Add(int id, int holderInsID, int objID_Con, int objID_Txt, int optional = -1)
        {
            if (!isEnable)
                return;

            // The key is the id alone or id_optional, e.g. id 7 with optional 2 gives 7_2; without
            // a matching SystemUnlockManager key, the show and update calls only log a warning.
            string key = string.Empty;
            if (optional == -1)
                key = id.ToString();
            else
                key = id + "_" + optional;

            // An unseen key gets a new list, and a known key has its existing list extended.
            List<Pair<int, int>> objList = objDict.Val(key) ?? new List<Pair<int, int>>();
            objList.Add(new Pair<int, int>(holderInsID, objID_Con));
            if (objDict.Val(key) != null)
                objDict[key] = objList;
            else
                objDict.Add(key, objList);

            ShowUnlockInfo(key, holderInsID, objID_Txt);
            ShowUnlockType(key, holderInsID, objID_Con);
            system_unlock_update(key);
        }
        /// <summary>
        /// 移除UI面板对应的UI物体
        /// </summary>
        /// <param name="insID"></param>
        public static void Remove(int insID)
        {
            // Matches are gathered first and removed afterwards, since a List cannot be changed
            // while foreach is walking it.
            foreach (List<Pair<int, int>> objList in objDict.Values)
            {
                List<Pair<int, int>> removeList = new List<Pair<int, int>>();
                foreach (Pair<int, int> item in objList)
                {
                    if (item.first == insID)
                        removeList.Add(item);
                }
                foreach (Pair<int, int> item in removeList)
                {
                    objList.Remove(item);
                }
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 系统解锁条件更新
        /// </summary>
        /// <param name="key"></param>
        private static void system_unlock_update(string key)
        {
            // _unlockStatus is shared scratch that each method reloads before use.
            _unlockStatus = GameSystem.SystemUnlockManager.GetUnlock(key);
            if (_unlockStatus == null)
            {
                Debug.LogWarning("====== dev ===> unlock manager has no key: " + key);
                return;
            }

            List<Pair<int, int>> objList = objDict.Val(key) ?? new List<Pair<int, int>>();
            // Objects are locked while the status is not enabled; entries whose panel holder is
            // gone are skipped.
            objList.ForEach(i => {
                // 如果holder为空，则根本不去运行下去
                if(UIHub.instance.GetHolder(i.first) != null)
                {
                    UIHub.instance.GetHolder(i.first).SetLocker(i.second, !_unlockStatus.enable);
                }
            });
        }
        /// <summary>
        /// 显示系统解锁提示
        /// </summary>
        /// <param name="key"></param>
        private static void show_system_unlock(string key)
        {
            _unlockStatus = GameSystem.SystemUnlockManager.GetUnlock(key);

            // Nothing shows unless the status exists and its show_unlock flag is set.
            if (_unlockStatus == null || !_unlockStatus.show_unlock)
                return;

            string content = _unlockStatus.unlocked_text;
            UIHudText_CacheTwo.instance.Show(content);
        }
        /// <summary>
        /// 显示系统未解锁文本
        /// </summary>
        /// <param name="key"></param>
        /// <param name="holderInsID"></param>
        /// <param name="objID_Txt"></param>
        private static void ShowUnlockInfo(string key, int holderInsID, int objID_Txt)
        {
            _unlockStatus = GameSystem.SystemUnlockManager.GetUnlock(key);
            if (_unlockStatus == null)
            {
                Debug.LogWarning("====== dev ===> unlock manager has no key: " + key);
                return;
            }

            string content = _unlockStatus.locked_text;
            UILinker.instance.UpdateText(holderInsID, objID_Txt, content);
        }
        /// <summary>
        /// 设置系统锁定遮罩类型
        /// </summary>
        /// <param name="key"></param>
        /// <param name="holderInsID"></param>
        /// <param name="objID_Con"></param>
        private static void ShowUnlockType(string key, int holderInsID, int objID_Con)
        {
            _unlockStatus = GameSystem.SystemUnlockManager.GetUnlock(key);
            if (_unlockStatus == null)
            {
                Debug.LogWarning("====== dev ===> unlock manager has no key: " + key);
                return;
            }

            UIHub.instance.GetHolder(holderInsID).SetLockerTyp(objID_Con, _unlockStatus.mask_type);
        }

        #endregion
    }
}
