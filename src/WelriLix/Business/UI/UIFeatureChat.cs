/*
 * Static chat state and logic: it tracks the current room, keeps a rolling world-message list,
 * stores a per-character chat log on disk, and chooses, enters and records chat rooms. The static
 * constructor subscribes to two notifications. A room-id notification updates currentRoom and the
 * recent-room setting. A finished offline fetch drains DataStorage's pending messages into the
 * world list through AppendMessage. EnterRoom opens the socket when needed and then logs into the
 * room, while Say gates sending by cooldown, length, forbidden words and currentRoom. Room status
 * merges static room config with live room entries from DataStorage.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public static class UIFeatureChat
    {
        /// <summary>
        /// Zero means no room. EnterRoom resets it to 0 after opening a new socket so that a login
        /// follows, and Say refuses to send while it is 0.
        /// </summary>
        public static int currentRoom = 0;                                 //当前房间ID
        /// <summary>
        /// Capped at 50 entries by AppendMessage and emptied by EnterRoom whenever a different room
        /// is requested.
        /// </summary>
        public static List<chat_message_info> allworldmessageInfo = new List<chat_message_info>();  //世界频道消息内容列表
        public static List<chat_message_info> allGuildmessageInfo = new List<chat_message_info>();   //公会频道消息内容列表
        /// <summary>
        /// Replaced wholesale by LoadMessageLog and appended to by SaveMessageLog. GetMessageLog
        /// and GetSenderList only filter what is already in memory.
        /// </summary>
        public static List<chat_message_info> chat_log_list = new List<chat_message_info>();  //聊天记录列表
        /// <summary>
        /// Time.time of the last message handed to the socket. Because it starts at 0, a Say before
        /// Time.time reaches speak_cd is rejected as too fast.
        /// </summary>
        private static float lastSpeakTime = 0;

        /// <summary>
        /// JsonUtility cannot parse a bare top-level JSON array, so the stored array is wrapped in
        /// an object with an items field before it is deserialized.
        /// </summary>
        [Serializable]
        private class ChatLogWrapper
        {
            public List<chat_message_info> items = new List<chat_message_info>();
        }

        /// <summary>
        /// A static constructor runs on the first access to the class, so both handlers are
        /// registered only after some code has touched UIFeatureChat.
        /// </summary>
        static UIFeatureChat()
        {
            UINotifyMgr.Register<int>(Server_EnterRoom, "Storage_room_id"); //刷新进入房间消息状态
            UINotifyMgr.Register<int>(Server_NewMessage, "Server_GetOfflineMessage");//刷新接受离线消息状态
        }

        /// <summary>
        /// Stores any id, including 0 or a negative one. Only positive ids broadcast a room change
        /// and move the room to the front of the recent list.
        /// </summary>
        private static void Server_EnterRoom(int room_id)
        {
            currentRoom = room_id;
            if (room_id > 0)
            {
                UINotifyMgr.Broadcast("ChatMain_ChageRoom");
                SyncRecent(room_id);
            }
        }

        //保存所有最新聊天消息
        public static void Server_NewMessage(int errorCode)
        {
            // A nonzero error code leaves the pending messages in DataStorage untouched.
            if (errorCode == 0)
            {
                List<chat_message_info> message_info_arr = DataStorage.Instance.my_chat_message_info_arr;
                foreach (chat_message_info info in message_info_arr)
                {
                    AppendMessage(info);
                }
                // Cleared after the loop, not inside it, because message_info_arr is this same
                // list and changing it during foreach would throw. Clearing it here also stops a
                // later notification from appending the same batch again.
                DataStorage.Instance.my_chat_message_info_arr.Clear();  //清空离线消息
            }
        }

        //打印系统消息
        public static void PrintSystemMessage(string content)
        {
            // Only content is set, so the other fields keep their defaults and recevier_id is 0.
            chat_message_info cmi = new chat_message_info();
            cmi.content = content;
            AppendMessage(cmi);
        }

        //从列表中增加此消息
        public static void AppendMessage(chat_message_info info)
        {
            // Example: with 50 entries, the oldest at index 0 is removed before the add, so the
            // count stays at 50.
            if (allworldmessageInfo.Count >= 50)//如果记录大于50条，从列表中删除最上面的一条
            {
                allworldmessageInfo.Remove(allworldmessageInfo[0]);
            }
            allworldmessageInfo.Add(info);
            if (info.recevier_id > 0)
            {
            }
        }

        //根据发送者id获得单个消息列表记录
        public static List<chat_message_info> GetMessageLog(int sender_id)
        {
            // Returns the messages from sender_id addressed to the current character, in log
            // order, or an empty list. It does not read the file, so LoadMessageLog must have run
            // for the history to appear.
            List<chat_message_info> log = new List<chat_message_info>();
            foreach (chat_message_info info in chat_log_list)
            {
                if (info.sender_id == sender_id && info.recevier_id == DataManager.my_character_id)
                {
                    log.Add(info);
                }
            }
            return log;
        }

        //获得有历史记录的发送者id列表
        public static List<int> GetSenderList()
        {
            // Distinct senders of messages to the current character, in order of first appearance.
            List<int> senderList = new List<int>();
            foreach (chat_message_info info in chat_log_list)
            {
                if (!senderList.Contains(info.sender_id) && info.recevier_id == DataManager.my_character_id)
                {
                    senderList.Add(info.sender_id);
                }
            }
            return senderList;
        }

        //加载聊天记录
        static List<chat_message_info> LoadMessageLog()
        {
            // One file per character id, for example id 1001 gives
            // persistentDataPath/ChatLog/1001.txt.
            string logPath = Application.persistentDataPath + "/ChatLog/" + DataManager.my_character_id + ".txt";
            string jsonStr = string.Empty;
            if (File.Exists(logPath))
            {
                using (StreamReader sr = new StreamReader(logPath))
                {
                    jsonStr = sr.ReadToEnd();
                    sr.Close();
                }
            }
            ChatLogWrapper wrapper = null;
            // Only text starting with '[' after leading whitespace is parsed. Example:
            // [{...},{...}] becomes {"items":[{...},{...}]}. A missing file leaves jsonStr empty,
            // so the log resets to an empty list.
            if (jsonStr.TrimStart().StartsWith("["))
            {
                wrapper = JsonUtility.FromJson<ChatLogWrapper>("{\"items\":" + jsonStr + "}");
            }
            // Replaces the shared list, so any entries held only in memory are discarded.
            chat_log_list = (wrapper != null && wrapper.items != null) ? wrapper.items : new List<chat_message_info>();
            return chat_log_list;
        }

        //存储聊天记录
        static void SaveMessageLog(chat_message_info info)
        {
            // Added to memory before the folder checks, so the message stays in chat_log_list even
            // when the file write is skipped.
            chat_log_list.Add(info);
            string logFolder = Application.persistentDataPath + "/ChatLog";
            string logPath = Application.persistentDataPath + "/ChatLog/" + DataManager.my_character_id + ".txt";
            if (!Directory.Exists(logFolder))
            {
                Directory.CreateDirectory(logFolder);
            }
            // If the folder still does not exist, nothing is written and only a warning is logged.
            if (!Directory.Exists(logFolder))
            {
                Debug.LogWarning("error: SaveMessageLog CreateDirectory failed");
                return;
            }
            // Opened with append set to false, so the whole list is rewritten on every save and
            // the write grows with the log. Each entry is serialized on its own and then joined
            // into the JSON array that LoadMessageLog expects.
            using (StreamWriter sw = new StreamWriter(logPath, false))
            {
                List<string> parts = new List<string>();
                foreach (chat_message_info item in chat_log_list)
                {
                    parts.Add(JsonUtility.ToJson(item));
                }
                string jsonStr = "[" + string.Join(",", parts.ToArray()) + "]";
                sw.Write(jsonStr);
                sw.Close();
            }
        }

        //进入聊天室
        public static void EnterRoom(int room_id)
        {
            // When disconnected, connects to the room's gateway, where GetRoomInfo prefers a live
            // address over the configured one; an unknown room ends the call here. Setting
            // currentRoom to 0 makes the check below request a login on the new connection.
            if (SocketManager.Instance.connected == false)
            {
                chat_room_info ri = GetRoomInfo(room_id);
                if (ri == null)
                {
                    return;
                }
                SocketManager.Instance.Open(ri.gateway_address);
                currentRoom = 0;
            }
            // Checked again after Open: if the socket does not report connected yet, no login is
            // sent on this call.
            if (SocketManager.Instance.connected == true)
            {
                //如果请求房间不是当前房间，则切换（请求进入房间）
                if (room_id != currentRoom)
                {
                    // Cleared before the condition check, so a request that fails its condition
                    // still empties the world list.
                    allworldmessageInfo.Clear();  //清空内容

                    // 检查条件
                    if (PrototypeStorage.Instance.dict_chat_room_config.ContainsKey(room_id))
                    {
                        chat_room_config r = PrototypeStorage.Instance.dict_chat_room_config[room_id];
                        if (!DataGetHelper.CheckConditionString(r.condition))
                        {
                            // 提示
                            List<condition> _condition_list = DataParserHelper.getConditionsFromString(r.condition);
                            if (_condition_list.Count > 0)
                            {
                                // Only the first parsed condition is described in the tip.
                                string tip_content = DataParserHelper.getConditionDescription(_condition_list[0], 1);
                                UIHudText_ValsChangeTip.instance.Show(tip_content, 400);
                            }
                            return;
                        }
                    }

                    SocketManager.Instance.Login(room_id);
                }
                else
                {
                    // Requesting the current room sends no login; it only rebroadcasts the room
                    // change so listeners refresh.
                    UINotifyMgr.Broadcast("ChatMain_ChageRoom");
                }
            }
        }


        //发送消息
        public static void Say(string content, int recevier_id = 0, string msgtype = "text")
        {
            chat_setting cs = PrototypeStorage.Instance.s_chat_setting;
            // Example: with speak_cd 3 and a last send at 10.0, a Say at 12.5 is rejected.
            if (Time.time - lastSpeakTime < cs.speak_cd)
            {
                PrintSystemMessage("speak too fast");
                return;
            }

            // Length is checked on the raw text, before forbidden words are replaced.
            if (content.Length > cs.max_text_length)
            {
                PrintSystemMessage("text too long");
                return;
            }

            //严格模式敏感词替换成***
            foreach (forbidenword_config config in PrototypeStorage.Instance.dict_forbidenword_config.Values)
            {
                // Every forbidden word is replaced in table order with the case-sensitive ordinal
                // string.Replace, so a later word can match text produced by an earlier
                // replacement.
                content = content.Replace(config.word, "***");
            }

            // A rejected message does not update lastSpeakTime, so the cooldown only starts after
            // a real send.
            if (currentRoom == 0)
            {
                PrintSystemMessage("server offline");
                return;
            }
            SocketManager.Instance.Say(content, recevier_id, msgtype);
            lastSpeakTime = Time.time;
        }

        /// <summary>
        /// 同步最近
        /// </summary>
        /// <param name="room_id"></param>
        public static void SyncRecent(int room_id)
        {
            // Maintains a move-to-front history of room ids and syncs the first three. Example:
            // stored "5,3,7" and room 3 gives 3,5,7. With no setting info the list is only the new
            // room, giving 3,0,0.
            List<string> roomIdList = new List<string>();
            if (DataStorage.Instance.my_character_setting_info != null)
            {
                roomIdList = new List<string>(DataStorage.Instance.my_character_setting_info.last_chat_room_list.Split(new char[] { ',' }));
            }

            // Removes only the first matching entry. The break is also needed because removing
            // during foreach would throw on the next step.
            foreach (string roomId in roomIdList)
            {
                if (roomId == room_id.ToString())
                {
                    roomIdList.Remove(roomId);
                    break;
                }
            }

            roomIdList.Insert(0, room_id.ToString());

            int id_1 = 0;
            int id_2 = 0;
            int id_3 = 0;
            if (roomIdList.Count > 0)
            {
                // Entries that fail to parse, such as the empty string from splitting "", stay 0.
                int.TryParse(roomIdList[0], out id_1);
            }
            if (roomIdList.Count > 1)
            {
                int.TryParse(roomIdList[1], out id_2);
            }
            if (roomIdList.Count > 2)
            {
                int.TryParse(roomIdList[2], out id_3);
            }
            Protocol_character.SyncSetting("last_chat_room_list", id_1, id_2, id_3, 0, 0);  //选择完必须同步设置
        }

        /// <summary>
        /// 返回一个推荐的房间
        /// </summary>
        /// <returns></returns>
        public static int GetRecommondRoom()
        {
            // Prefers the last room if it is configured, has status 1 to 3 and passes its
            // condition. Otherwise it returns the first configured room in enumeration order that
            // passes its condition with status 1 or 2. Failing both, it returns lastRoomId even if
            // unavailable, which is 0 with no history.
            int lastRoomId = 0;
            List<string> roomIdList = new List<string>();
            if (DataStorage.Instance.my_character_setting_info != null)
            {
                roomIdList = new List<string>(DataStorage.Instance.my_character_setting_info.last_chat_room_list.Split(new char[] { ',' }));
                if (roomIdList.Count > 0)
                {
                    int.TryParse(roomIdList[0], out lastRoomId);
                }
            }
            // 从历史房间列表出发
            int status;

            if (PrototypeStorage.Instance.dict_chat_room_config.ContainsKey(lastRoomId))
            {
                status = GetRoomStatus(lastRoomId);
                if (status > 0 && status < 4 && DataGetHelper.CheckConditionString(PrototypeStorage.Instance.dict_chat_room_config[lastRoomId].condition))
                {
                    return lastRoomId;
                }
            }

            foreach (chat_room_config item in PrototypeStorage.Instance.dict_chat_room_config.Values)
            {
                if (DataGetHelper.CheckConditionString(item.condition))
                {
                    status = GetRoomStatus(item.id);
                    // Status 3 is acceptable for the last room above but not for a new pick here.
                    if (status > 0 && status < 3)
                    {
                        return item.id;
                    }
                }
            }
            return lastRoomId;
        }



        // 0   offline
        // 1   空闲
        // 2   正常
        // 3   火爆
        public static int GetRoomStatus(int room_id)
        {
            // Unconfigured rooms, and rooms without a live entry (visible defaults to 0), report
            // 0.
            chat_room_info ri = GetRoomInfo(room_id);
            if (ri != null)
            {
                if (ri.visible == 0)
                {
                    return 0;
                }
                if (ri.num < PrototypeStorage.Instance.s_chat_setting.room_empty_num)
                {
                    return 1;
                }
                else if (ri.num < PrototypeStorage.Instance.s_chat_setting.room_normal_num)
                {
                    return 2;
                }
                else if (ri.num < PrototypeStorage.Instance.s_chat_setting.room_full_num)
                {
                    return 3;
                }
                else
                {
                    return 4;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// An empty filter returns every configured room; any other filter keeps rooms whose
        /// channel equals it. "recent" also appends history ids with status above 0, so an id can
        /// appear twice if some room's channel is "recent".
        /// </summary>
        public static List<int> GetRoomIdList(string filter)
        {
            List<int> roomIdList = new List<int>();
            foreach (chat_room_config config in PrototypeStorage.Instance.dict_chat_room_config.Values)
            {
                if (filter == string.Empty || config.channel == filter)
                {
                    roomIdList.Add(config.id);
                }
            }
            // 历史记录房间列表
            if (filter == "recent")
            {
                List<string> l = null;
                if (DataStorage.Instance.my_character_setting_info != null)
                {
                    l = new List<string>(DataStorage.Instance.my_character_setting_info.last_chat_room_list.Split(new char[] { ',' }));
                }

                if (l != null)
                {
                    foreach (string id_str in l)
                    {
                        int _id = 0;
                        int.TryParse(id_str, out _id);
                        if (GetRoomStatus(_id) > 0)
                        {
                            roomIdList.Add(_id);
                        }
                    }
                }
            }
            return roomIdList;
        }

        /// <summary>
        /// Returns the configured title, or an empty string for an unknown id.
        /// </summary>
        public static string GetRoomName(int room_id)
        {
            if (PrototypeStorage.Instance.dict_chat_room_config.ContainsKey(room_id))
            {
                chat_room_config r = PrototypeStorage.Instance.dict_chat_room_config[room_id];
                return r.title;
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a new object from config and overlays the live fields. The loop has no break, so
        /// the last matching live entry wins. Without a live entry, visible and num keep their
        /// defaults.
        /// </summary>
        static chat_room_info GetRoomInfo(int room_id)
        {
            if (PrototypeStorage.Instance.dict_chat_room_config.ContainsKey(room_id))
            {
                chat_room_config ri = PrototypeStorage.Instance.dict_chat_room_config[room_id];
                chat_room_info crm = new chat_room_info();
                crm.id = ri.id;
                crm.gateway_address = ri.gateway_address;
                foreach (chat_room_info item in DataStorage.Instance.my_chat_room_info_arr)
                {
                    if (item.id == room_id)
                    {
                        crm.gateway_address = item.gateway_address;
                        crm.visible = item.visible;
                        crm.num = item.num;
                    }
                }
                return crm;
            }
            return null;
        }
    }
}
