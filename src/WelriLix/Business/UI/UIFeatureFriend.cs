/*
 * Builds the friend screens' data from the shared DataStorage and PrototypeStorage singletons:
 * friend, applicant, search and helper lists, gift and daily-quota checks, offline-time text,
 * shield counts and friend-linked pets. Nothing is cached. Each call re-reads storage, filters
 * rows by their relationship value and by whether they point at the current player's PlayerUID,
 * and looks ids up in DataStorage.Instance.dict_character_info. The sort helpers reorder the list
 * they are given in place with an O(n²) exchange sort and return that same list. The callers here
 * always pass lists they have just built, so the order in storage is never changed. Each daily
 * check uses the same rule: a timestamp counts for today when it falls at or after the most recent
 * 05:00 by TimeManager.Now.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// 好友系统功能层
    /// </summary>
    public static class UIFeatureFriend
    {
        #region 好友列表排序

        /// <summary>
        /// 得到当前用户的好友信息
        /// </summary>
        public static List<friends_info> GetMyFriendInfoLst()
        {
            // Reads the current player's own relationship rows. The loop keeps only rows with
            // relationship value 2 and drops any row whose target is the player's own PlayerUID,
            // so the player never appears as their own friend. The returned list is new, so
            // callers may reorder it without changing the storage list.
            List<friends_info> friendLst = DataStorage.Instance.my_friends_info_arr;
            List<friends_info> myFriendLst = new List<friends_info>();

            for (int i = 0; i < friendLst.Count; i++)
            {
                if (friendLst[i].relationship == 2 && friendLst[i].target_character_id != GameSystem.PlayerManager.Instance.player.PlayerUID)
                {
                    myFriendLst.Add(friendLst[i]);
                }
            }

            return myFriendLst;
        }

        /// <summary>
        /// 得到当前用户的好友角色信息
        /// </summary>
        public static List<character_info> GetMyFriendCharaInfoLst()
        {
            List<friends_info> friendLst = GetMyFriendInfoLst();
            // Sorts the fresh list from GetMyFriendInfoLst in place, then works only with the
            // sorted target ids.
            List<int> friendIdLst = SortFriendLstByFriendnessAndOffLineTime(friendLst);
            List<character_info> myFriendLst = new List<character_info>();

            for (int i = 0; i < friendIdLst.Count; i++)
            {
                // The dictionary indexer throws KeyNotFoundException when a friend has no entry in
                // dict_character_info, so every friend's character must be loaded before this
                // runs.
                myFriendLst.Add(DataStorage.Instance.dict_character_info[friendIdLst[i]]);
            }

            return myFriendLst;
        }

        /// <summary>
        /// Looks only at the first entry of each list in dict_friends_info_arr. That entry must
        /// have relationship 2 and target the player, which makes its my_character_id the sender.
        /// Each gift log from that sender yields one copied row: type 1 fills send_normal_gift_time
        /// and type 2 fills send_diamond_gift_time, with the other field set to string.Empty. A
        /// sender with one log of each type therefore appears twice.
        /// </summary>
        public static List<friends_info> GetMyFriendGiftLst()
        {
            List<friends_info> myFriendLst = new List<friends_info>();
            foreach (List<friends_info> friendLst in DataStorage.Instance.dict_friends_info_arr.Values)
            {
                if (friendLst.Count > 0 && friendLst[0].relationship == 2)
                {
                    friends_info normalInfo = new friends_info();
                    friends_info diamondInfo = new friends_info();
                    if (friendLst[0].target_character_id == GameSystem.PlayerManager.Instance.player.PlayerUID)
                    {
                        foreach (friends_gift_log_info giftInfo in DataStorage.Instance.my_friends_gift_log_info_arr)
                        {
                            if (giftInfo.my_character_id == friendLst[0].my_character_id && giftInfo.type == 1 )
                            {
                                normalInfo = new friends_info();
                                normalInfo.id = friendLst[0].id;
                                normalInfo.my_character_id = friendLst[0].my_character_id;
                                normalInfo.target_character_id = friendLst[0].target_character_id;
                                normalInfo.relationship = friendLst[0].relationship;
                                normalInfo.relationship_point = friendLst[0].relationship_point;
                                normalInfo.buff_time = friendLst[0].buff_time;
                                normalInfo.like_time = friendLst[0].like_time;
                                normalInfo.send_normal_gift_time = giftInfo.send_time;
                                normalInfo.send_diamond_gift_time = string.Empty;
                                // Each matching log of type 1 adds its own normalInfo record,
                                // carrying that log's send_time.
                                myFriendLst.Add(normalInfo);
                            }
                            if (giftInfo.my_character_id == friendLst[0].my_character_id && giftInfo.type == 2)
                            {
                                diamondInfo = new friends_info();
                                diamondInfo.id = friendLst[0].id;
                                diamondInfo.my_character_id = friendLst[0].my_character_id;
                                diamondInfo.target_character_id = friendLst[0].target_character_id;
                                diamondInfo.relationship = friendLst[0].relationship;
                                diamondInfo.relationship_point = friendLst[0].relationship_point;
                                diamondInfo.buff_time = friendLst[0].buff_time;
                                diamondInfo.like_time = friendLst[0].like_time;
                                diamondInfo.send_normal_gift_time = string.Empty;
                                diamondInfo.send_diamond_gift_time = giftInfo.send_time;
                                myFriendLst.Add(diamondInfo);
                            }
                        }
                    }

                }
            }
            // Orders the rows by relationship_point, then by the sender's last_online.
            return SortFriendGiftLstByFriendnessAndOffLineTime(myFriendLst);
        }

        /// <summary>
        /// 根据离线时间排序
        /// </summary>
        public static List<character_info> SortFriendLstOffLineTime(List<character_info> FriendLst)
        {
            // Exchange sort: pass i swaps in any later element whose last_online is earlier, so
            // the list ends in ascending order with the longest-offline friend first. Both
            // timestamps are parsed again for every comparison, and DateTime.Parse throws on an
            // empty or unreadable last_online. With 0 or 1 items the outer loop never runs,
            // because Count - 1 is at most 0.
            for (int i = 0; i < (FriendLst.Count - 1); i++)
            {
                for (int j = i + 1; j < FriendLst.Count; j++)
                {
                    DateTime dt = System.DateTime.Parse(FriendLst[i].last_online);
                    DateTime dt1 = System.DateTime.Parse(FriendLst[j].last_online);
                    int com = System.DateTime.Compare(dt, dt1);
                    if (com > 0)
                    {
                        // 创建临时变量保存
                        character_info infoChang = FriendLst[i];
                        FriendLst[i] = FriendLst[j];
                        FriendLst[j] = infoChang;
                    }

                }
            }

            return FriendLst;
        }

        /// <summary>
        /// 根据好友度和离线时间排序
        /// </summary>
        public static List<friends_info> SortFriendInfoLstByFriendnessAndOffLineTime(List<friends_info> FriendLst)
        {
            // Returns lists of 0 or 1 entries unchanged.
            if (FriendLst.Count > 1)
            {
                // Sorts in place into descending relationship_point. On equal points, the friend
                // with the later last_online moves first. Example: points [5, 8, 5]. At i=0, j=1
                // the pair swaps, giving [8, 5, 5]. At i=1 the two 5s are compared by last_online
                // and swap if the entry at index 1 went offline earlier.
                for (int i = 0; i < (FriendLst.Count - 1); i++)
                {
                    for (int j = i + 1; j < FriendLst.Count; j++)
                    {
                        if (FriendLst[i].relationship_point < FriendLst[j].relationship_point)
                        {
                            // 创建临时变量保存
                            friends_info infoChang = FriendLst[i];
                            FriendLst[i] = FriendLst[j];
                            FriendLst[j] = infoChang;
                        }
                        else
                        {
                            // The tie-break runs only when both targets exist in
                            // dict_character_info. If either is missing, the pair keeps its
                            // current order, so that row's place among equal points depends on the
                            // input order.
                            if (FriendLst[i].relationship_point == FriendLst[j].relationship_point && DataStorage.Instance.dict_character_info.ContainsKey(FriendLst[i].target_character_id) && DataStorage.Instance.dict_character_info.ContainsKey(FriendLst[j].target_character_id))
                            {
                                DateTime dt = System.DateTime.Parse(DataStorage.Instance.dict_character_info[FriendLst[i].target_character_id].last_online);
                                DateTime dt1 = System.DateTime.Parse(DataStorage.Instance.dict_character_info[FriendLst[j].target_character_id].last_online);
                                int com = System.DateTime.Compare(dt, dt1);
                                if (com < 0)
                                {
                                    // 创建临时变量保存
                                    friends_info infoChang = FriendLst[i];
                                    FriendLst[i] = FriendLst[j];
                                    FriendLst[j] = infoChang;
                                }
                            }
                        }
                    }

                   
                }
                
            }

            return FriendLst;
        }

        /// <summary>
        /// 根据好友度和离线时间排序好友赠礼
        /// </summary>
        public static List<friends_info> SortFriendGiftLstByFriendnessAndOffLineTime(List<friends_info> FriendLst)
        {
            // Uses the same ordering as SortFriendInfoLstByFriendnessAndOffLineTime, but ties are
            // broken through my_character_id. The rows from GetMyFriendGiftLst point from the
            // sender to the player, so my_character_id is the friend here.
            if (FriendLst.Count > 1)
            {
                for (int i = 0; i < (FriendLst.Count - 1); i++)
                {
                    for (int j = i + 1; j < FriendLst.Count; j++)
                    {
                        if (FriendLst[i].relationship_point < FriendLst[j].relationship_point)
                        {
                            // 创建临时变量保存
                            friends_info infoChang = FriendLst[i];
                            FriendLst[i] = FriendLst[j];
                            FriendLst[j] = infoChang;
                        }
                        else
                        {
                            if (FriendLst[i].relationship_point == FriendLst[j].relationship_point)
                            {
                                // There is no ContainsKey guard at this step. Both senders in a
                                // tied pair must be present in dict_character_info, or the indexer
                                // throws.
                                DateTime dt = System.DateTime.Parse(DataStorage.Instance.dict_character_info[FriendLst[i].my_character_id].last_online);
                                DateTime dt1 = System.DateTime.Parse(DataStorage.Instance.dict_character_info[FriendLst[j].my_character_id].last_online);
                                int com = System.DateTime.Compare(dt, dt1);
                                if (com < 0)
                                {
                                    // 创建临时变量保存
                                    friends_info infoChang = FriendLst[i];
                                    FriendLst[i] = FriendLst[j];
                                    FriendLst[j] = infoChang;
                                }
                            }
                        }
                    }

                   
                }
            }

            return FriendLst;
        }

        /// <summary>
        /// 按申请时间对申请列表排序
        /// </summary>
        public static List<friends_info> SortFriendInfoLstApplyTime(List<friends_info> FriendLst)
        {
            if (FriendLst.Count > 1)
            {
                // Sorts in place into descending like_time, so the newest request comes first.
                // Every like_time must be parseable by DateTime.Parse.
                for (int i = 0; i < (FriendLst.Count - 1); i++)
                {
                    for (int j = i + 1; j < FriendLst.Count; j++)
                    {
                        DateTime dt = System.DateTime.Parse(FriendLst[i].like_time);
                        DateTime dt1 = System.DateTime.Parse(FriendLst[j].like_time);
                        int com = System.DateTime.Compare(dt, dt1);
                        if (com < 0)
                        {
                            // 创建临时变量保存
                            friends_info infoChang = FriendLst[i];
                            FriendLst[i] = FriendLst[j];
                            FriendLst[j] = infoChang;
                        }

                    }
                }
                
            }

            return FriendLst;
        }

        /// <summary>
        /// 根据好友度和离线时间排序
        /// </summary>
        public static List<int> SortFriendLstByFriendnessAndOffLineTime(List<friends_info> FriendLst)
        {
            List<int> ret = new List<int>();

            // Reorders FriendLst itself, then projects target_character_id, so the ids come out in
            // friendship order.
            List<friends_info> infoLst = SortFriendInfoLstByFriendnessAndOffLineTime(FriendLst);

            for (int i = 0; i < infoLst.Count; i++)
            {
                ret.Add(infoLst[i].target_character_id);
            }
            return ret;
        }

        #endregion

        #region 好友申请

        /// <summary>
        /// 得到好友申请列表
        /// </summary>
        public static List<friends_info> GetFriendApplyList()
        {
           
            List<friends_info> FriendApplyLst = new List<friends_info>();

            // Scans the relationship lists held by other characters and checks only the first
            // entry of each. An entry qualifies when its relationship is 1 and its target is the
            // current player.
            foreach (List<friends_info> friendLst in DataStorage.Instance.dict_friends_info_arr.Values)
            {
                if (friendLst.Count > 0 && friendLst[0].relationship == 1 && friendLst[0].target_character_id == GameSystem.PlayerManager.Instance.player.PlayerUID)
                {
                    FriendApplyLst.Add(friendLst[0]);
                }
            }
            // Returns the requests with the newest like_time first.
            return SortFriendInfoLstApplyTime(FriendApplyLst);
        }

        #endregion


        #region 判断角色是否和当前角色 是 好友/申请好友关系
        /// <summary>
        /// 是否是我的好友
        /// </summary>
        public static bool CharaIsMyFriend(int CharaId)
        {
            // Returns true when the player's own rows hold relationship 1 or 2 toward CharaId, so
            // a value-1 row counts as well as a value-2 row. Unlike GetMyFriendInfoLst, this
            // method does not exclude rows that target the player.
            bool temp = false;
            List<friends_info> friendLst = DataStorage.Instance.my_friends_info_arr;

            for (int i = 0; i < friendLst.Count; i++)
            {
                if (friendLst[i].relationship == 2 || friendLst[i].relationship == 1)
                {
                    if (friendLst[i].target_character_id == CharaId)
                    {
                        temp = true;
                        break;
                    }
                }
            }

            return temp;
        }

        /// <summary>
        /// 检测今日是否赠送过这个人钻石礼物
        /// </summary>
        public static bool CheckSendDiamondGift(int CharaId)
        {
            bool temp = false;

            // Checks only friends from GetMyFriendInfoLst, which means value 2 and not the player.
            // An entry with an empty send_diamond_gift_time does not stop the loop. The first
            // matching entry with a non-empty time decides the result and ends the search.
            List<friends_info> friendInfoLst = GetMyFriendInfoLst();
            for (int i = 0; i < friendInfoLst.Count; i++)
            {
                if (friendInfoLst[i].target_character_id == CharaId)
                {
                    if (friendInfoLst[i].send_diamond_gift_time != string.Empty)
                    {
                        DateTime dt = System.DateTime.Parse(friendInfoLst[i].send_diamond_gift_time);
                        // The daily reset falls at 05:00 on today's date from TimeManager.Now. A
                        // send time at or after that counts as today, so a gift at 04:59 still
                        // counts against the previous day. Before 05:00 the most recent reset is
                        // 05:00 of the previous day, so sends since then are counted.
                        string time = TimeManager.Now.ToString("yyyy-MM-dd") + " 05:00:00";
                        DateTime dtRefresh = System.DateTime.Parse(time);
                        if (TimeManager.Now < dtRefresh) dtRefresh = dtRefresh.AddDays(-1);
                        int com = System.DateTime.Compare(dt, dtRefresh);
                        // A send time exactly equal to the reset instant counts as sent today.
                        if (com >= 0)
                        {
                            temp = true;
                        }
                        break;
                    }
                   
                }
            }
            return temp;
        }

        /// <summary>
        /// 检查是否赠送过此好友 普通礼物
        /// </summary>
        public static bool CheckSendNormalGift(int CharaId)
        {
            bool temp = false;
            // Follows the same flow as CheckSendDiamondGift but reads send_normal_gift_time.
            // Returns false when CharaId is not a friend or has no send time.
            List<friends_info> friendInfoLst = GetMyFriendInfoLst();
            for (int i = 0; i < friendInfoLst.Count; i++)
            {
                if (friendInfoLst[i].target_character_id == CharaId)
                {
                    if (friendInfoLst[i].send_normal_gift_time != string.Empty)
                    {
                        DateTime dt = System.DateTime.Parse(friendInfoLst[i].send_normal_gift_time);
                        // Uses the same 05:00 boundary. At 03:00 the boundary is 05:00 of the
                        // previous day, so a send at 23:00 the evening before still counts. At
                        // 06:00 the boundary moves to today, and that send no longer counts.
                        string time = TimeManager.Now.ToString("yyyy-MM-dd") + " 05:00:00";
                        DateTime dtRefresh = System.DateTime.Parse(time);
                        if (TimeManager.Now < dtRefresh) dtRefresh = dtRefresh.AddDays(-1);
                        int com = System.DateTime.Compare(dt, dtRefresh);
                        if (com >= 0)
                        {
                            temp = true;
                        }
                        break;
                    }
                }
            }
            return temp;
        }


        #endregion


        #region 领取赠礼

        /// <summary>
        /// 领取普通礼物功能
        /// </summary>
        public static bool CheckReceiveNormalGift(int CharaId)
        {
            // Returns true as soon as any gift log from CharaId has taken equal to 1 and type 1.
            // The log list is scanned in stored order, and no send time is checked.
            foreach (friends_gift_log_info info in DataStorage.Instance.my_friends_gift_log_info_arr)
            {
                if (info.my_character_id == CharaId && info.taken == 1 && info.type == 1 )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 领取钻石礼物功能
        /// </summary>
        public static bool CheckReceiveDiamondGift(int CharaId)
        {
            // Runs the same scan as CheckReceiveNormalGift, matching type 2 instead.
            foreach (friends_gift_log_info info in DataStorage.Instance.my_friends_gift_log_info_arr)
            {
                if (info.my_character_id == CharaId && info.taken == 1 && info.type == 2)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion


        #region 计算离线时间
        /// <summary>
        /// 显示离线时间
        /// </summary>
        public static string ShowOffLineTime(string time)
        {
            string ret = string.Empty;
            // An empty input returns message 4821 straight away, without parsing.
            if (time == string.Empty)
            {
                ret = DataParserHelper.getMessage(4821);
                return ret;
            }
            string strLast = time;
            DateTime dateTimeLast = System.DateTime.Parse(strLast);
            // Converts both instants to TimeSpans of raw ticks. Duration() takes the absolute
            // difference, so a timestamp ahead of TimeManager.Now is treated the same as one
            // equally far in the past.
            TimeSpan timespanLast = new TimeSpan(dateTimeLast.Ticks);

            TimeSpan timespanCurrent = new TimeSpan(TimeManager.Now.Ticks);
            TimeSpan ts = timespanCurrent.Subtract(timespanLast).Duration();

            // Picks the largest unit that applies: whole days, then hours, then minutes. Example:
            // 2 days 5 hours gives ts.Days = 2 and message 4822 with %num% = 2. A gap of 1 hour 40
            // minutes has Days = 0, so it gives message 4823 with 1.
            if (ts.Days >= 1)
            {
                // From 99 days on, the text is the same message used for an empty timestamp.
                if (ts.Days >= 99)
                {
                    ret = DataParserHelper.getMessage(4821);
                }
                else
                {
                    string str = DataParserHelper.getMessage(4822);
                    ret = str.Replace("%num%", ts.Days.ToString());
                }
            }
            else
            {
                if (ts.Hours >= 1)
                {
                    string str = DataParserHelper.getMessage(4823);
                    ret = str.Replace("%num%", ts.Hours.ToString());
                }
                else
                {
                    // Minutes must be greater than 3. A gap of 3 minutes 50 seconds has Minutes =
                    // 3 and falls through to 4825, while 4 minutes gives 4824 with 4.
                    if (ts.Minutes > 3)
                    {
                        string str = DataParserHelper.getMessage(4824);
                        ret = str.Replace("%num%", ts.Minutes.ToString());
                    }
                    else
                    {
                        ret = DataParserHelper.getMessage(4825);
                    }
                }
            }

            return ret;
        }
        #endregion


        #region 好友羁绊
        /// <summary>
        /// 得到好友度
        /// </summary>
        public static int GetFriendness(int CharaId)
        {
            // Returns 0 when CharaId has no relationship-2 row in the player's list. Otherwise
            // returns the first matching row's relationship_point.
            int temp = 0;
            List<friends_info> friendLst = DataStorage.Instance.my_friends_info_arr;

            for (int i = 0; i < friendLst.Count; i++)
            {
                if (friendLst[i].relationship == 2 && friendLst[i].target_character_id == CharaId)
                {
                    temp = friendLst[i].relationship_point;
                    break;
                }
            }
            return temp;

        }
        #endregion

        #region 好友赠礼
        /// <summary>
        /// 得到普通礼物可赠送次数
        /// </summary>
        public static int GetLeftSendNormalGiftTime()
        {
            // Takes the daily cap from the dailyrefresh_config row whose module is 1004 and whose
            // is_vip matches the player's. If several rows match, the last one enumerated wins.
            // With no match the cap is 0. The result is the cap minus today's
            // normal_gift_send_count, so it can be zero or negative.
            int tempMax = 0;
            foreach (dailyrefresh_config info in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
            {
                if (info.module == 1004 && DataStorage.Instance.my_character_info.is_vip == info.is_vip)
                {
                    tempMax = info.num;
                }
            }
            return tempMax - DataStorage.Instance.my_character_daily_info.normal_gift_send_count;
        }

        /// <summary>
        /// 得到钻石礼物可赠送次数
        /// </summary>
        public static int GetLeftSendDiamondGiftTime()
        {
            // Uses the same cap lookup as GetLeftSendNormalGiftTime, with module 1005, and
            // subtracts diamond_gift_send_count.
            int tempMax = 0;
            foreach (dailyrefresh_config info in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
            {
                if (info.module == 1005 && DataStorage.Instance.my_character_info.is_vip == info.is_vip)
                {
                    tempMax = info.num;
                }
            }
            return tempMax - DataStorage.Instance.my_character_daily_info.diamond_gift_send_count;
        }

        /// <summary>
        /// 得到普通礼物可接收次数
        /// </summary>
        public static int GetLeftReceiveNormalGiftTime()
        {
            // Uses the same cap lookup with module 1006 and subtracts normal_gift_receive_count.
            // The result can be negative.
            int tempMax = 0;
            foreach (dailyrefresh_config info in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
            {
                if (info.module == 1006 && DataStorage.Instance.my_character_info.is_vip == info.is_vip)
                {
                    tempMax = info.num;
                }
            }
            return tempMax - DataStorage.Instance.my_character_daily_info.normal_gift_receive_count;
        }

        /// <summary>
        /// 得到钻石礼物可获取次数
        /// </summary>
        public static int GetLeftReceiveDiamondGiftTime()
        {
            // Uses the same cap lookup with module 1007 and subtracts diamond_gift_receive_count.
            int tempMax = 0;
            foreach (dailyrefresh_config info in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
            {
                if (info.module == 1007 && DataStorage.Instance.my_character_info.is_vip == info.is_vip)
                {
                    tempMax = info.num;
                }
            }
            return tempMax - DataStorage.Instance.my_character_daily_info.diamond_gift_receive_count;
        }
        #endregion

        #region 远征好友助战

        /// <summary>
        /// 得到普通助战对象可被邀请次数
        /// </summary>
        public static int GetLeftNormalHelpTime()
        {
            // Uses the same cap lookup with module 1041 and subtracts
            // daily_normal_friend_be_helped. With no matching config the result is zero or
            // negative.
            int tempMax = 0;
            foreach (dailyrefresh_config info in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
            {
                if (info.module == 1041 && DataStorage.Instance.my_character_info.is_vip == info.is_vip)
                {
                    tempMax = info.num;
                }
            }
            return tempMax - DataStorage.Instance.my_character_daily_info.daily_normal_friend_be_helped;
        }

        /// <summary>
        /// 得到高级助战对象可被邀请次数
        /// </summary>
        public static int GetLeftDiamondHelpTime()
        {
            // Uses the same cap lookup with module 1042 and subtracts
            // daily_diamond_friend_be_helped.
            int tempMax = 0;
            foreach (dailyrefresh_config info in PrototypeStorage.Instance.dict_dailyrefresh_config.Values)
            {
                if (info.module == 1042 && DataStorage.Instance.my_character_info.is_vip == info.is_vip)
                {
                    tempMax = info.num;
                }
            }
            return tempMax - DataStorage.Instance.my_character_daily_info.daily_diamond_friend_be_helped;
        }
        #endregion

        #region 好友搜索

        /// <summary>
        /// 得到搜索推荐好友列表
        /// </summary>
        public static List<character_info> GetRecommendSearchLst()
        {
            List<int> RecomLst = new List<int>();

            // Reads recommendations from key 1 of dict_search_result_info_arr. When the key is
            // missing, the result is an empty list.
            if (DataStorage.Instance.dict_search_result_info_arr.ContainsKey(1))
            {
                foreach (search_result_info info in DataStorage.Instance.dict_search_result_info_arr[1])
                {
                    RecomLst.Add(info.id);
                }
            }

            List<character_info> retRecomLst = new List<character_info>();

            for (int i = 0; i < RecomLst.Count; i++)
            {
                // There is no ContainsKey guard at this step. Every recommended id must already be
                // in dict_character_info, or the indexer throws.
                retRecomLst.Add(DataStorage.Instance.dict_character_info[RecomLst[i]]);
            }
            return retRecomLst;
        }

        /// <summary>
        /// 得到搜索结果列表
        /// </summary>
        public static List<character_info> GetSearchLst()
        {
            List<int> SearchLst = new List<int>();
            // Reads search results from key 2 and returns an empty list when that key is absent.
            if (DataStorage.Instance.dict_search_result_info_arr.ContainsKey(2))
            {
                foreach (search_result_info info in DataStorage.Instance.dict_search_result_info_arr[2])
                {
                    SearchLst.Add(info.id);
                }
            }

            List<character_info> retSearchLst = new List<character_info>();

            for (int i = 0; i < SearchLst.Count; i++)
            {
                // Skips ids with no loaded character, so the result can be shorter than the stored
                // search results.
                if (DataStorage.Instance.dict_character_info.ContainsKey(SearchLst[i]))
                {
                    retSearchLst.Add(DataStorage.Instance.dict_character_info[SearchLst[i]]);
                }
            }

            return retSearchLst;
        }

        #endregion

        #region 好友助战

        /// <summary>
        /// 得到当前最近6个助战者
        /// </summary>
        public static List<friends_help_info> GetMyHelpLst()
        {
            List<friends_help_info> helpLst = new List<friends_help_info>();
            
            // Copies at most the first six entries in stored order. When fewer than six exist, the
            // loop stops at Count.
            for (int i = 0; i < DataStorage.Instance.my_friends_help_info_arr.Count && i < 6; i++ )
            {
                helpLst.Add(DataStorage.Instance.my_friends_help_info_arr[i]);
            }
            return helpLst;
        }
        #endregion 

        #region 好友战力
        /// <summary>
        /// 得到战力好友列表（Lv1 Lv2 共用）
        /// </summary>
        public static List<friends_info> GetMyFriendStrengthLst()
        {
            List<friends_info> friendLst = GetMyFriendInfoLst();
            List<friends_info> retFriendLst = new List<friends_info>();

            for (int i = 0; i < friendLst.Count; i++)
            {
                // Keeps friends at or above relationship_point_lv1 in the order given by
                // GetMyFriendInfoLst. No sort is applied.
                if (friendLst[i].relationship_point >= PrototypeStorage.Instance.s_friend_setting.relationship_point_lv1 )
                {
                    retFriendLst.Add(friendLst[i]);
                }
            }

            return retFriendLst;
        }

        /// <summary>
        /// 得到功能状态 能否使用好友战力宠物
        /// </summary>
        public static bool CanUseFriendPet()
        {
            bool temp = true;

            // Looks up unlock key "41". If a status exists and is not enabled, the method returns
            // true immediately. With no status, or an enabled one, control falls through to the
            // friend check below.
            GameSystem.SystemUnlockStatus sys = GameSystem.SystemUnlockManager.GetUnlock("41");
            if (sys != null)
            {
                if (!sys.enable)
                {
                    return temp;
                }
            }

            List<friends_info> friendLst = GetMyFriendInfoLst();
            List<friends_info> retFriendLst = new List<friends_info>();

            // Returns false as soon as any friend reaches relationship_point_lv3. Otherwise
            // returns true, including when the player has no friends.
            for (int i = 0; i < friendLst.Count; i++)
            {
                
                    if (friendLst[i].relationship_point >= PrototypeStorage.Instance.s_friend_setting.relationship_point_lv3)
                    {
                        temp = false;
                        break;
                    }
                
            }

            return temp;
        }

        /// <summary>
        /// 根据战力排序
        /// </summary>
        public static List<friends_info> SortFriendInfoLstByPower(List<friends_info> FriendLst)
        {
            if (FriendLst.Count > 1)
            {
                for (int i = 0; i < (FriendLst.Count - 1); i++)
                {
                    for (int j = i + 1; j < FriendLst.Count; j++)
                    {
                        // Sorts in place into descending battle_power. Every target_character_id
                        // must be in dict_character_info, because the indexer is used without a
                        // guard. A pair with equal power is not swapped.
                        if (DataStorage.Instance.dict_character_info[FriendLst[i].target_character_id].battle_power < DataStorage.Instance.dict_character_info[FriendLst[j].target_character_id].battle_power)
                        {
                            // 创建临时变量保存
                            friends_info infoChang = FriendLst[i];
                            FriendLst[i] = FriendLst[j];
                            FriendLst[j] = infoChang;
                        }
                    }

                }

            }

            return FriendLst;
        }

        /// <summary>
        /// 得到战力3列表（Lv3用 High 用）
        /// </summary>
        public static List<friends_info> GetMyFriendStrengthLV3Lst()
        {
            List<friends_info> friendLst = GetMyFriendInfoLst();
            List<friends_info> retFriendLst = new List<friends_info>();

            for (int i = 0; i < friendLst.Count; i++)
            {
                // Keeps friends at or above relationship_point_lv3.
                if (friendLst[i].relationship_point >= PrototypeStorage.Instance.s_friend_setting.relationship_point_lv3)
                {
                    retFriendLst.Add(friendLst[i]);
                }
            }

            // SortFriendInfoLstByPower sorts retFriendLst in place and returns the same reference.
            // The list returned below is therefore ordered by battle_power, highest first.
            List<friends_info> NewLst = SortFriendInfoLstByPower(retFriendLst);

            return retFriendLst;
        }

        /// <summary>
        /// 我是否有好友战力随从宠物
        /// </summary>
        public static bool CheckHaveFriendPet()
        {
            bool temp = false;
            List<pet_info> petInfoLst = DataStorage.Instance.my_pet_info_arr;

            for (int i = 0; i < petInfoLst.Count; i++)
            {
                // A pet counts when its friend_id is non-zero and that id belongs to a friend at
                // lv3 or above.
                if (petInfoLst[i].friend_id != 0)
                {
                    // CheckIsMyFriend rebuilds and re-sorts the lv3 list on every call, so this
                    // runs once per pet that has a friend_id.
                    if (CheckIsMyFriend(petInfoLst[i].friend_id))
                    {
                        temp = true;
                        break;
                    }
                }
            }
            return temp;
        }


        /// <summary>
        /// 是否是我的好友
        /// </summary>
        public static bool CheckIsMyFriend(int friendId)
        {
            List<friends_info> friends = new List<friends_info>();
            // Counts only friends at or above relationship_point_lv3. CharaIsMyFriend, by
            // contrast, accepts relationship 1 or 2 at any point value.
            friends = UIFeatureFriend.GetMyFriendStrengthLV3Lst();
            bool temp = false;
            for (int i = 0; i < friends.Count; i++)
            {
                if (friends[i].target_character_id == friendId)
                {
                    temp = true;
                    break;
                }
            }
            return temp;
        }


        /// <summary>
        /// 根据代表宠物buf id 得到宠物 配置描述
        /// </summary>
        public static string GetBufDesByBufId(int BufId)
        {
            buff_config config = new buff_config();
            // Scans every config value and matches on its id field rather than using a key lookup.
            // Returns the first match's descripition, or string.Empty when none matches.
            foreach (buff_config info in PrototypeStorage.Instance.dict_buff_config.Values)
            {
                if (info.id == BufId)
                {
                    config = info;
                    return config.descripition;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 得到当前使用的好友级战力宠物
        /// </summary>
        public static pet_info GetUsedFriendPetInfo()
        {
            pet_info petInfo = new pet_info();
            List<pet_info> petInfoLst = DataStorage.Instance.my_pet_info_arr;

            // Returns the first pet in stored order that passes the same test as
            // CheckHaveFriendPet, or null when none does.
            for (int i = 0; i < petInfoLst.Count; i++)
            {
               
                if (petInfoLst[i].friend_id != 0)
                {                    
                    if (CheckIsMyFriend(petInfoLst[i].friend_id))
                    {
                        petInfo = petInfoLst[i];
                        return petInfo;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 得到当前选中好友随从宠物的Info
        /// </summary>
        public static List<pet_info> GetMySelectedFriendPetInfo(int CharaId)
        {
            List<pet_info> List1 = new List<pet_info>();
            // When pets are stored for CharaId, returns whatever UIFeaturePet.SortPetLstByLevel
            // gives for that stored list. Otherwise returns the new empty list.
            if (DataStorage.Instance.dict_pet_info_arr.ContainsKey(CharaId))
            {
                List<pet_info> infoLst = new List<pet_info>();
                 infoLst = DataStorage.Instance.dict_pet_info_arr[CharaId];
                 return UIFeaturePet.SortPetLstByLevel(infoLst);
            }
            return List1;

        }

        /// <summary>
        /// 根据宠物id得到该角色对应宠物的instanceid，没有则返回-1
        /// </summary>
        public static int GetMyFriendPetInstanceIdByPetId(int petId, int CharaId)
        {
            // Returns the id field of the first pet owned by CharaId whose pet_id equals petId.
            // Returns -1 when CharaId has no pet list or no pet matches.
            if (DataStorage.Instance.dict_pet_info_arr.ContainsKey(CharaId))
            {
                
                List<pet_info> infoLst = DataStorage.Instance.dict_pet_info_arr[CharaId];
                for (int i = 0; i < infoLst.Count; i++)
                {
                    if (infoLst[i].pet_id == petId)
                    {
                        return infoLst[i].id;
                    }
                }               
            }
            return -1;
        }

        /// <summary>
        /// 检测自己是否存在这个种类的 随从  false=没有
        /// </summary>
        public static bool CheckMyThisClassPetHaveInSlot(int friendPetid)
        {
            // Returns true when any pet from UIFeaturePet.GetAllMyPetsInSlots has a pet_id equal
            // to friendPetid.
            List<pet_info> mypetLst = UIFeaturePet.GetAllMyPetsInSlots();
            for (int i = 0; i < mypetLst.Count; i++)
            {
                if(friendPetid == mypetLst[i].pet_id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 检测好友战力功能是否使用过
        /// </summary>
        public static bool CheckFriendStrengthUsed(friends_info friendinfo)
        {
            bool temp = false;
            // Matches rows by id, not by target. An empty buff_time counts as unused. Otherwise
            // the same 05:00 daily boundary as the gift checks decides, and the first matching row
            // ends the search. Returns false when no row has that id.
            foreach (friends_info info in DataStorage.Instance.my_friends_info_arr)
            {
                if (info.id == friendinfo.id)
                {
                    if (info.buff_time == string.Empty)
                    {
                        return temp;
                    }
                    DateTime dt = System.DateTime.Parse(info.buff_time);
                    string time = TimeManager.Now.ToString("yyyy-MM-dd") + " 05:00:00";
                    DateTime dtRefresh = System.DateTime.Parse(time);
                    if (TimeManager.Now < dtRefresh) dtRefresh = dtRefresh.AddDays(-1);
                    int com = System.DateTime.Compare(dt, dtRefresh);
                    if (com >= 0)
                    {
                        temp = true;
                    }
                    break;
                }
            }
            return temp;
        }
        #endregion

        #region 好友屏蔽
        
        /// <summary>
        /// 检测是否已经屏蔽过此好友
        /// </summary>
        public static bool CheckHaveIsShield(int CharaId)
        {
            bool temp = false;
            foreach (friends_info info in DataStorage.Instance.my_friends_info_arr)
            {
                // Only the first row targeting CharaId decides the result: true when its
                // relationship is 9, false otherwise. The loop stops there either way.
                if (info.target_character_id == CharaId)
                {
                    if (info.relationship == 9)
                    {
                        temp = true;

                    }
                    break;
                }
            }
            return temp;
        }

        /// <summary>
        /// Counts every row in the player's list with relationship 9, skipping rows that target the
        /// player's own PlayerUID.
        /// </summary>
        public static int GetHaveShieldedCount()
        {
            int temp = 0;
            foreach (friends_info info in DataStorage.Instance.my_friends_info_arr)
            {
                if (info.target_character_id != GameSystem.PlayerManager.Instance.PlayerUID && info.relationship == 9)
                {
                    temp++;
                   
                }               
            }
            return temp;
        }
        #endregion
    }
}
