/*
 * Static helpers for character selection and creation. The chosen slot index is saved to and read
 * from LD under one fixed key. CheckCharaCreateCondition collects the current account's characters
 * and decides whether a given slot may be created, using the characters' raw level or reborn
 * count.
 */
using UnityEngine;
using WelriLix.Module.Data;
using WelriLix.Util;
using System.Collections.Generic;

namespace WelriLix.Business.UI
{
    public static class UIFeatureAccount
    {
        #region 角色选择

        /// <summary>
        /// Returns 0 when no index has been saved yet.
        /// </summary>
        public static int GetHistoryCharaSelectIdx2EnterGame()
        {
            int curIdx = 0;
            if (LD.Has("Login-Chara-Select-Idx"))
                curIdx = LD.GetInt("Login-Chara-Select-Idx");
            return curIdx;
        }

        public static void SetCharaSelectIdx2EnterGame(int curIdx)
        {
            LD.Set("Login-Chara-Select-Idx", curIdx);
        }

        public static int GetRawLevel(int charaID)
        {
            // Reads the level straight from the stored character info for this id.
            return DataStorage.Instance.dict_character_info[charaID].raw_level;
        }

        /// <summary>
        /// Returns null when no account is loaded. Otherwise first tells whether creation is
        /// allowed, and second holds the message when it is not (otherwise empty).
        /// </summary>
        public static Pair<bool, string> CheckCharaCreateCondition(int slotIdx)
        {
            if (DataStorage.Instance.my_account_info == null)
                return null;
            var charaCreateCondition = new Pair<bool, string>(true, string.Empty);
            List<character_info> curChars = new List<character_info>(); ;
            // Only characters whose account_id matches the logged-in account count toward
            // unlocking slots.
            foreach (var charaInfo in DataStorage.Instance.dict_character_info.Values)
            {
                if (charaInfo.account_id == DataStorage.Instance.my_account_info.id)
                    curChars.Add(charaInfo);
            }


            List<character_info> tmpChars = new List<character_info>();

            // Slot 0 is always open. Slot 1 needs a character at raw level 50 or more, slot 2
            // needs one with reborn at least 1, and slot 3 needs one with reborn at least 2. Any
            // other index keeps the default (true, empty). Example: one character at raw level 60
            // with reborn 0 opens slot 1, but slot 2 returns false with message 4581.
            switch (slotIdx)
            {
                case 0:
                    charaCreateCondition.first = true;
                    break;
                case 1:
                    tmpChars = curChars.FindAll(i => GetRawLevel(i.id) >= 50);
                    //exiting valid chars
                    if (tmpChars.Count <= 0)
                    {
                        charaCreateCondition.first = false;
                        charaCreateCondition.second = DataParserHelper.getMessage(4580);
                    }
                    else
                    {
                        charaCreateCondition.first = true;
                    }
                    break;
                case 2:
                    tmpChars = curChars.FindAll(i =>
                    {
                        // Null entries are treated as not qualifying.
                        if (i != null && i.reborn >= 1)
                            return true;
                        return false;
                    });
                    if (tmpChars.Count <= 0)
                    {
                        charaCreateCondition.first = false;
                        charaCreateCondition.second = DataParserHelper.getMessage(4581);
                    }
                    else
                    {
                        charaCreateCondition.first = true;
                    }
                    break;
                case 3:
                    tmpChars = curChars.FindAll(i =>
                    {
                        if (i != null && i.reborn >= 2)
                            return true;
                        return false;
                    });
                    if (tmpChars.Count <= 0)
                    {
                        charaCreateCondition.first = false;
                        charaCreateCondition.second = DataParserHelper.getMessage(4582);
                    }
                    else
                    {
                        charaCreateCondition.first = true;
                    }
                    break;
            }

            return charaCreateCondition;
        }

        #endregion
    }
}
