/*
 * Wraps each character-related server call as a pair of static methods. The request method packs
 * its arguments into a string dictionary, raises a UI block through ProtocolManager, and posts the
 * named protocol through HttpManager. The matching rep_ handler is built into a
 * ProtocolCallbackDelegate and receives the reply. On a successful code it lets
 * DataManager.parseServerData apply the data and replace the code with its own result. It then
 * broadcasts the final code on NotifyMgr under "Server_" plus the protocol name, lowers the same
 * block tag it raised and returns whether that code is ERRORNO_SUCCESSFUL. Request methods return
 * void, so callers learn the outcome from that event.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Util.Notify;

//protocol.rb
public class Protocol_character
{
    /// <summary>
    /// Holds the delegate built by the most recent SyncAttrib call. It starts as null, and each
    /// call replaces it with a new delegate wrapping rep_SyncAttrib rather than keeping earlier
    /// ones.
    /// </summary>
    static ProtocolCallbackDelegate SyncAttrib_ProtocolCallback =null;
    /// <summary>
    /// Sends the character's battle power to the server. For battle_power 1500 the request carries
    /// the single field battle_power = "1500". The normal-level block goes up before the post and
    /// rep_SyncAttrib lowers it, so the mask spans the whole round trip.
    /// </summary>
    public static void SyncAttrib(int battle_power)
    {
        // A fresh dictionary is built on every call, so fields from one request never carry over
        // into the next.
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        // Every value travels as text, so the int goes through ToString. The key string is the
        // field name sent with the request, so renaming it changes what the request carries.
        paramters["battle_power"]= battle_power.ToString();

        // The block is raised before the post, so nothing after the send runs unmasked. The tag
        // used here must be the one rep_SyncAttrib removes; changing only one side would leave the
        // add and remove unpaired.
        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal)); //Character->SyncAttrib //使用中等遮罩
        // The protocol name string selects the server action. The assignment inside the argument
        // both stores the new delegate in the static field and passes that same delegate on,
        // because an assignment expression yields the assigned value.
        HttpManager.Instance.SendPostRequest("SyncAttrib",SyncAttrib_ProtocolCallback=new ProtocolCallbackDelegate(rep_SyncAttrib),paramters);
    }
    /// <summary>
    /// Called with the SyncAttrib reply. It returns true only when the code left after parsing
    /// equals ERRORNO_SUCCESSFUL. A reply that arrives with a success code but fails to parse
    /// therefore still yields false.
    /// </summary>
    public static bool rep_SyncAttrib(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        // Only a successful incoming code leads to parsing. With any other code, data is left
        // unread and that code is broadcast and returned unchanged; a failure code, for example,
        // ends as the event value and a false return.
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       // The parser's result overwrites error_code, so a reply that arrived as a success can still
       // end as a failure. If parseServerData throws, the broadcast and the block removal below do
       // not run.
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->SyncAttrib
        }
        // Listeners get the final int code rather than a bool, so they can tell error kinds apart.
        // The broadcast comes before the block is lowered, so every listener runs while the screen
        // is still masked.
        NotifyMgr.Broadcast<int>("Server_SyncAttrib", error_code); //Character->SyncAttrib
        // Lowers the normal-level block raised in SyncAttrib. Each request adds one block and its
        // handler removes one, so the two stay balanced only if the handler runs exactly once per
        // request.
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    /// <summary>
    /// Latest SyncSetting delegate; it is overwritten, not queued, when SyncSetting is called
    /// again.
    /// </summary>
    static ProtocolCallbackDelegate SyncSetting_ProtocolCallback =null;
    /// <summary>
    /// Posts SyncSetting with six fields: setting plus arg_1 to arg_5, each as its ToString text.
    /// For setting "x" and args 1, 0, 0, 0, 0 the map holds setting="x", arg_1="1" and "0" for the
    /// other four.
    /// </summary>
    public static void SyncSetting(string setting, int arg_1, int arg_2, int arg_3, int arg_4, int arg_5)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        // setting is already a string, so ToString returns it as is. A null setting throws
        // NullReferenceException here, before any block is raised or any request is sent.
        paramters["setting"]= setting.ToString();
        paramters["arg_1"]= arg_1.ToString();
        paramters["arg_2"]= arg_2.ToString();
        paramters["arg_3"]= arg_3.ToString();
        paramters["arg_4"]= arg_4.ToString();
        paramters["arg_5"]= arg_5.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal)); //Character->SyncSetting //使用中等遮罩
        HttpManager.Instance.SendPostRequest("SyncSetting",SyncSetting_ProtocolCallback=new ProtocolCallbackDelegate(rep_SyncSetting),paramters);
    }
    /// <summary>
    /// Handler for SyncSetting, with the same flow as rep_SyncAttrib. Listeners for this request
    /// must subscribe to Server_SyncSetting, since each protocol has its own event name.
    /// </summary>
    public static bool rep_SyncSetting(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->SyncSetting
        }
        NotifyMgr.Broadcast<int>("Server_SyncSetting", error_code); //Character->SyncSetting
        // Removes the normal-level tag, matching the one SyncSetting added.
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    /// <summary>
    /// Latest SyncStatistic delegate; a second call before the first reply replaces this reference.
    /// </summary>
    static ProtocolCallbackDelegate SyncStatistic_ProtocolCallback =null;
    /// <summary>
    /// Posts five integer counters and one string, id_value, under the SyncStatistic protocol
    /// behind the normal-level block. For example, monster_kill 12 and gold_gain 300 go out as "12"
    /// and "300".
    /// </summary>
    public static void SyncStatistic(int monster_kill, int gold_gain, int farm_progress, int tower_progress, int daily_kill, string id_value)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["monster_kill"]= monster_kill.ToString();
        paramters["gold_gain"]= gold_gain.ToString();
        paramters["farm_progress"]= farm_progress.ToString();
        paramters["tower_progress"]= tower_progress.ToString();
        paramters["daily_kill"]= daily_kill.ToString();
        // id_value is a string, so a null value throws here. That happens after the five int
        // fields are set but before the block goes up, so there is no block left to clear.
        paramters["id_value"]= id_value.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal)); //Character->SyncStatistic //使用中等遮罩
        HttpManager.Instance.SendPostRequest("SyncStatistic",SyncStatistic_ProtocolCallback=new ProtocolCallbackDelegate(rep_SyncStatistic),paramters);
    }
    /// <summary>
    /// Reports the SyncStatistic outcome on Server_SyncStatistic and clears the normal-level tag
    /// that SyncStatistic raised.
    /// </summary>
    public static bool rep_SyncStatistic(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->SyncStatistic
        }
        NotifyMgr.Broadcast<int>("Server_SyncStatistic", error_code); //Character->SyncStatistic
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate SyncSystemInfo_ProtocolCallback =null;
    /// <summary>
    /// Sends an info_type/info_value pair of strings through ToString. Either one being null stops
    /// the call before the normal-level block is raised.
    /// </summary>
    public static void SyncSystemInfo(string info_type, string info_value)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["info_type"]= info_type.ToString();
        paramters["info_value"]= info_value.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal)); //Character->SyncSystemInfo //使用中等遮罩
        HttpManager.Instance.SendPostRequest("SyncSystemInfo",SyncSystemInfo_ProtocolCallback=new ProtocolCallbackDelegate(rep_SyncSystemInfo),paramters);
    }
    /// <summary>
    /// Reply handler for SyncSystemInfo. A success code from the reply is replaced by
    /// parseServerData's result before Server_SyncSystemInfo is broadcast.
    /// </summary>
    public static bool rep_SyncSystemInfo(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->SyncSystemInfo
        }
        NotifyMgr.Broadcast<int>("Server_SyncSystemInfo", error_code); //Character->SyncSystemInfo
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    /// <summary>
    /// Latest Reborn delegate. Like every callback field in this class, it is overwritten rather
    /// than queued if Reborn is called again before the first reply.
    /// </summary>
    static ProtocolCallbackDelegate Reborn_ProtocolCallback =null;
    /// <summary>
    /// Uses the progress-level block instead of the normal one, unlike the four calls above it. The
    /// single reborn int goes out as text, so 2 becomes "2".
    /// </summary>
    public static void Reborn(int reborn)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["reborn"]= reborn.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->Reborn //使用进度遮罩
        HttpManager.Instance.SendPostRequest("Reborn",Reborn_ProtocolCallback=new ProtocolCallbackDelegate(rep_Reborn),paramters);
    }
    /// <summary>
    /// Clears the progress-level tag, matching the tag Reborn added. If the two tags were changed
    /// independently, the add and remove would no longer pair up.
    /// </summary>
    public static bool rep_Reborn(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->Reborn
        }
        NotifyMgr.Broadcast<int>("Server_Reborn", error_code); //Character->Reborn
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate ProfessionChange_ProtocolCallback =null;
    /// <summary>
    /// Requests a profession change with one int field, profession, under the progress-level block.
    /// The method returns nothing, so the caller must listen for Server_ProfessionChange to learn
    /// the result.
    /// </summary>
    public static void ProfessionChange(int profession)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["profession"]= profession.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->ProfessionChange //使用进度遮罩
        HttpManager.Instance.SendPostRequest("ProfessionChange",ProfessionChange_ProtocolCallback=new ProtocolCallbackDelegate(rep_ProfessionChange),paramters);
    }
    /// <summary>
    /// Parses a successful ProfessionChange reply, broadcasts the resulting code, then lowers the
    /// progress block. It returns false for any final code other than ERRORNO_SUCCESSFUL.
    /// </summary>
    public static bool rep_ProfessionChange(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->ProfessionChange
        }
        NotifyMgr.Broadcast<int>("Server_ProfessionChange", error_code); //Character->ProfessionChange
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    /// <summary>
    /// Latest StartBattle delegate, replaced on each StartBattle call.
    /// </summary>
    static ProtocolCallbackDelegate StartBattle_ProtocolCallback =null;
    /// <summary>
    /// Starts a stage with stage_id, is_boss and battle_arg. is_boss is an int, so it travels as
    /// decimal text (1 as "1"). battle_arg must be non-null, or its ToString throws after the two
    /// int fields are set and before anything is posted.
    /// </summary>
    public static void StartBattle(int stage_id, int is_boss, string battle_arg)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["stage_id"]= stage_id.ToString();
        paramters["is_boss"]= is_boss.ToString();
        paramters["battle_arg"]= battle_arg.ToString();

        // StartBattle and EndBattle both use the normal-level tag, and their handlers remove that
        // same tag.
        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal)); //Character->StartBattle //使用中等遮罩
        HttpManager.Instance.SendPostRequest("StartBattle",StartBattle_ProtocolCallback=new ProtocolCallbackDelegate(rep_StartBattle),paramters);
    }
    /// <summary>
    /// StartBattle's reply handler. Listeners on Server_StartBattle see the code after parsing, so
    /// a success that fails to parse shows up as the parser's code.
    /// </summary>
    public static bool rep_StartBattle(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->StartBattle
        }
        NotifyMgr.Broadcast<int>("Server_StartBattle", error_code); //Character->StartBattle
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate EndBattle_ProtocolCallback =null;
    /// <summary>
    /// Reports a finished stage: stage_id, result and next_stage_id as ints plus two strings, log
    /// and extra_result. For example, stage 5 with next stage 6 sends stage_id "5" and
    /// next_stage_id "6".
    /// </summary>
    public static void EndBattle(int stage_id, int result, int next_stage_id, string log, string extra_result)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["stage_id"]= stage_id.ToString();
        paramters["result"]= result.ToString();
        paramters["next_stage_id"]= next_stage_id.ToString();
        // log and extra_result are both strings. A null in either throws NullReferenceException at
        // its ToString, and nothing is posted.
        paramters["log"]= log.ToString();
        paramters["extra_result"]= extra_result.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal)); //Character->EndBattle //使用中等遮罩
        HttpManager.Instance.SendPostRequest("EndBattle",EndBattle_ProtocolCallback=new ProtocolCallbackDelegate(rep_EndBattle),paramters);
    }
    /// <summary>
    /// Handles the EndBattle reply and broadcasts Server_EndBattle before removing the normal-level
    /// block, so listeners reacting to the result still run under the mask.
    /// </summary>
    public static bool rep_EndBattle(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->EndBattle
        }
        NotifyMgr.Broadcast<int>("Server_EndBattle", error_code); //Character->EndBattle
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    /// <summary>
    /// Latest QuickBattle delegate; each call stores a new one here.
    /// </summary>
    static ProtocolCallbackDelegate QuickBattle_ProtocolCallback =null;
    /// <summary>
    /// Takes no arguments and posts a field map with no entries of its own. The progress-level
    /// block is still raised, so the mask covers this call like any other.
    /// </summary>
    public static void QuickBattle()
    {
        // Left empty but still passed, so SendPostRequest receives a dictionary rather than null.
        Dictionary<string, string> paramters = new Dictionary<string, string>();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->QuickBattle //使用进度遮罩
        HttpManager.Instance.SendPostRequest("QuickBattle",QuickBattle_ProtocolCallback=new ProtocolCallbackDelegate(rep_QuickBattle),paramters);
    }
    /// <summary>
    /// Same flow as the other handlers: parse on success, broadcast Server_QuickBattle, drop the
    /// progress block, and return whether the final code is success.
    /// </summary>
    public static bool rep_QuickBattle(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->QuickBattle
        }
        NotifyMgr.Broadcast<int>("Server_QuickBattle", error_code); //Character->QuickBattle
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate FarmBoss_ProtocolCallback =null;
    /// <summary>
    /// Sends stage_id and times as text under the progress-level block. FarmBoss(3, 10), for
    /// example, produces stage_id "3" and times "10".
    /// </summary>
    public static void FarmBoss(int stage_id, int times)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["stage_id"]= stage_id.ToString();
        paramters["times"]= times.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->FarmBoss //使用进度遮罩
        HttpManager.Instance.SendPostRequest("FarmBoss",FarmBoss_ProtocolCallback=new ProtocolCallbackDelegate(rep_FarmBoss),paramters);
    }
    /// <summary>
    /// Turns the FarmBoss reply into a single code on Server_FarmBoss. Any non-success incoming
    /// code skips parsing and passes through unchanged.
    /// </summary>
    public static bool rep_FarmBoss(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->FarmBoss
        }
        NotifyMgr.Broadcast<int>("Server_FarmBoss", error_code); //Character->FarmBoss
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate BagExpand_ProtocolCallback =null;
    /// <summary>
    /// Sends one int field, times, under the progress-level block. The value is not checked here,
    /// so zero or negative numbers are sent as their text just like positive ones.
    /// </summary>
    public static void BagExpand(int times)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["times"]= times.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->BagExpand //使用进度遮罩
        HttpManager.Instance.SendPostRequest("BagExpand",BagExpand_ProtocolCallback=new ProtocolCallbackDelegate(rep_BagExpand),paramters);
    }
    /// <summary>
    /// For BagExpand, the progress block is cleared only after Server_BagExpand has been broadcast.
    /// </summary>
    public static bool rep_BagExpand(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->BagExpand
        }
        NotifyMgr.Broadcast<int>("Server_BagExpand", error_code); //Character->BagExpand
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate JewelCombine_ProtocolCallback =null;
    /// <summary>
    /// Posts jewel_proto as its only field. The mask level is progress, and the UI stays blocked
    /// until rep_JewelCombine removes that tag.
    /// </summary>
    public static void JewelCombine(int jewel_proto)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["jewel_proto"]= jewel_proto.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->JewelCombine //使用进度遮罩
        HttpManager.Instance.SendPostRequest("JewelCombine",JewelCombine_ProtocolCallback=new ProtocolCallbackDelegate(rep_JewelCombine),paramters);
    }
    /// <summary>
    /// JewelCombine reply handler. The returned bool and the broadcast code always agree, because
    /// both come from the same final error_code.
    /// </summary>
    public static bool rep_JewelCombine(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->JewelCombine
        }
        NotifyMgr.Broadcast<int>("Server_JewelCombine", error_code); //Character->JewelCombine
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate SellItem_ProtocolCallback =null;
    /// <summary>
    /// Sends item_id and num for SellItem. Both are plain ints, so building these fields cannot
    /// throw.
    /// </summary>
    public static void SellItem(int item_id, int num)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["item_id"]= item_id.ToString();
        paramters["num"]= num.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->SellItem //使用进度遮罩
        HttpManager.Instance.SendPostRequest("SellItem",SellItem_ProtocolCallback=new ProtocolCallbackDelegate(rep_SellItem),paramters);
    }
    /// <summary>
    /// Handles the SellItem reply. The parameters dictionary given to this handler is passed to
    /// parseServerData unchanged, along with data and the protocol name.
    /// </summary>
    public static bool rep_SellItem(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->SellItem
        }
        NotifyMgr.Broadcast<int>("Server_SellItem", error_code); //Character->SellItem
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate EquipDressWear_ProtocolCallback =null;
    /// <summary>
    /// Sends part and item_proto_id for EquipDressWear. The field here is named item_proto_id,
    /// whereas EquipSlotWear sends item_id, so the two requests are not interchangeable.
    /// </summary>
    public static void EquipDressWear(int part, int item_proto_id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["part"]= part.ToString();
        paramters["item_proto_id"]= item_proto_id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->EquipDressWear //使用进度遮罩
        HttpManager.Instance.SendPostRequest("EquipDressWear",EquipDressWear_ProtocolCallback=new ProtocolCallbackDelegate(rep_EquipDressWear),paramters);
    }
    /// <summary>
    /// Reply handler for EquipDressWear: it broadcasts Server_EquipDressWear and then clears the
    /// progress tag.
    /// </summary>
    public static bool rep_EquipDressWear(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->EquipDressWear
        }
        NotifyMgr.Broadcast<int>("Server_EquipDressWear", error_code); //Character->EquipDressWear
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate EquipSlotWear_ProtocolCallback =null;
    /// <summary>
    /// Sends part with item_id. The same part key appears in the other EquipSlot requests, each
    /// posted under its own protocol name.
    /// </summary>
    public static void EquipSlotWear(int part, int item_id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["part"]= part.ToString();
        paramters["item_id"]= item_id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->EquipSlotWear //使用进度遮罩
        HttpManager.Instance.SendPostRequest("EquipSlotWear",EquipSlotWear_ProtocolCallback=new ProtocolCallbackDelegate(rep_EquipSlotWear),paramters);
    }
    /// <summary>
    /// Completes an EquipSlotWear round trip: parse on success, broadcast, unblock, and return true
    /// only for ERRORNO_SUCCESSFUL.
    /// </summary>
    public static bool rep_EquipSlotWear(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->EquipSlotWear
        }
        NotifyMgr.Broadcast<int>("Server_EquipSlotWear", error_code); //Character->EquipSlotWear
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate EquipSlotLevelup_ProtocolCallback =null;
    /// <summary>
    /// Sends part and level; for part 2 and level 7 the map holds part="2" and level="7". The level
    /// is sent as given, with no range check in this method.
    /// </summary>
    public static void EquipSlotLevelup(int part, int level)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["part"]= part.ToString();
        paramters["level"]= level.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->EquipSlotLevelup //使用进度遮罩
        HttpManager.Instance.SendPostRequest("EquipSlotLevelup",EquipSlotLevelup_ProtocolCallback=new ProtocolCallbackDelegate(rep_EquipSlotLevelup),paramters);
    }
    /// <summary>
    /// Handler for EquipSlotLevelup. A failing incoming code skips parseServerData, so data from a
    /// failed reply is never parsed.
    /// </summary>
    public static bool rep_EquipSlotLevelup(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->EquipSlotLevelup
        }
        NotifyMgr.Broadcast<int>("Server_EquipSlotLevelup", error_code); //Character->EquipSlotLevelup
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate EquipSlotUpgrade_ProtocolCallback =null;
    /// <summary>
    /// Builds the same single part field as EquipSlotAddJewelSlot. The two differ only in protocol
    /// name and event name.
    /// </summary>
    public static void EquipSlotUpgrade(int part)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["part"]= part.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->EquipSlotUpgrade //使用进度遮罩
        HttpManager.Instance.SendPostRequest("EquipSlotUpgrade",EquipSlotUpgrade_ProtocolCallback=new ProtocolCallbackDelegate(rep_EquipSlotUpgrade),paramters);
    }
    /// <summary>
    /// Broadcasts Server_EquipSlotUpgrade with the final code. Listeners for EquipSlotAddJewelSlot
    /// do not receive it, since each protocol has its own event.
    /// </summary>
    public static bool rep_EquipSlotUpgrade(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->EquipSlotUpgrade
        }
        NotifyMgr.Broadcast<int>("Server_EquipSlotUpgrade", error_code); //Character->EquipSlotUpgrade
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate EquipSlotAddJewelSlot_ProtocolCallback =null;
    /// <summary>
    /// Posts part under EquipSlotAddJewelSlot with the progress-level block. An int argument cannot
    /// make field building throw.
    /// </summary>
    public static void EquipSlotAddJewelSlot(int part)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["part"]= part.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->EquipSlotAddJewelSlot //使用进度遮罩
        HttpManager.Instance.SendPostRequest("EquipSlotAddJewelSlot",EquipSlotAddJewelSlot_ProtocolCallback=new ProtocolCallbackDelegate(rep_EquipSlotAddJewelSlot),paramters);
    }
    /// <summary>
    /// Reply side of EquipSlotAddJewelSlot. It clears the progress tag last, after parsing and the
    /// broadcast have both finished.
    /// </summary>
    public static bool rep_EquipSlotAddJewelSlot(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->EquipSlotAddJewelSlot
        }
        NotifyMgr.Broadcast<int>("Server_EquipSlotAddJewelSlot", error_code); //Character->EquipSlotAddJewelSlot
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate EquipSlotUseJewel_ProtocolCallback =null;
    /// <summary>
    /// Sends part, jewel_slot and item_id. EquipSlotRemoveJewel takes the same first two fields but
    /// no item_id.
    /// </summary>
    public static void EquipSlotUseJewel(int part, int jewel_slot, int item_id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["part"]= part.ToString();
        paramters["jewel_slot"]= jewel_slot.ToString();
        paramters["item_id"]= item_id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->EquipSlotUseJewel //使用进度遮罩
        HttpManager.Instance.SendPostRequest("EquipSlotUseJewel",EquipSlotUseJewel_ProtocolCallback=new ProtocolCallbackDelegate(rep_EquipSlotUseJewel),paramters);
    }
    /// <summary>
    /// Handles the EquipSlotUseJewel reply and reports the final code on Server_EquipSlotUseJewel
    /// before unblocking.
    /// </summary>
    public static bool rep_EquipSlotUseJewel(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->EquipSlotUseJewel
        }
        NotifyMgr.Broadcast<int>("Server_EquipSlotUseJewel", error_code); //Character->EquipSlotUseJewel
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate EquipSlotRemoveJewel_ProtocolCallback =null;
    /// <summary>
    /// Sends only part and jewel_slot; part 1 and slot 0, for example, give part="1" and
    /// jewel_slot="0".
    /// </summary>
    public static void EquipSlotRemoveJewel(int part, int jewel_slot)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["part"]= part.ToString();
        paramters["jewel_slot"]= jewel_slot.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->EquipSlotRemoveJewel //使用进度遮罩
        HttpManager.Instance.SendPostRequest("EquipSlotRemoveJewel",EquipSlotRemoveJewel_ProtocolCallback=new ProtocolCallbackDelegate(rep_EquipSlotRemoveJewel),paramters);
    }
    /// <summary>
    /// EquipSlotRemoveJewel handler, with the same parse, broadcast and unblock order as the rest
    /// and the progress tag.
    /// </summary>
    public static bool rep_EquipSlotRemoveJewel(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->EquipSlotRemoveJewel
        }
        NotifyMgr.Broadcast<int>("Server_EquipSlotRemoveJewel", error_code); //Character->EquipSlotRemoveJewel
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate EquipSlotRemoveJewelPrototype_ProtocolCallback =null;
    /// <summary>
    /// Unlike EquipSlotRemoveJewel, this request sends no part or slot, only item_proto_id.
    /// </summary>
    public static void EquipSlotRemoveJewelPrototype(int item_proto_id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["item_proto_id"]= item_proto_id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->EquipSlotRemoveJewelPrototype //使用进度遮罩
        HttpManager.Instance.SendPostRequest("EquipSlotRemoveJewelPrototype",EquipSlotRemoveJewelPrototype_ProtocolCallback=new ProtocolCallbackDelegate(rep_EquipSlotRemoveJewelPrototype),paramters);
    }
    /// <summary>
    /// Broadcasts on Server_EquipSlotRemoveJewelPrototype, an event separate from
    /// Server_EquipSlotRemoveJewel, so each has its own listeners.
    /// </summary>
    public static bool rep_EquipSlotRemoveJewelPrototype(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->EquipSlotRemoveJewelPrototype
        }
        NotifyMgr.Broadcast<int>("Server_EquipSlotRemoveJewelPrototype", error_code); //Character->EquipSlotRemoveJewelPrototype
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate EquipSlotUseEnchant_ProtocolCallback =null;
    /// <summary>
    /// Sends part, enchant_id and item_id for EquipSlotUseEnchant, all three as int text under the
    /// progress block.
    /// </summary>
    public static void EquipSlotUseEnchant(int part, int enchant_id, int item_id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["part"]= part.ToString();
        paramters["enchant_id"]= enchant_id.ToString();
        paramters["item_id"]= item_id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->EquipSlotUseEnchant //使用进度遮罩
        HttpManager.Instance.SendPostRequest("EquipSlotUseEnchant",EquipSlotUseEnchant_ProtocolCallback=new ProtocolCallbackDelegate(rep_EquipSlotUseEnchant),paramters);
    }
    /// <summary>
    /// Returns whether the parsed result equals ERRORNO_SUCCESSFUL. A non-success incoming code
    /// returns false without any parsing.
    /// </summary>
    public static bool rep_EquipSlotUseEnchant(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->EquipSlotUseEnchant
        }
        NotifyMgr.Broadcast<int>("Server_EquipSlotUseEnchant", error_code); //Character->EquipSlotUseEnchant
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate MeltingEquipment_ProtocolCallback =null;
    /// <summary>
    /// Sends six item ids as item_id_1 to item_id_6. All six keys are always set, so the request
    /// carries six values whatever the caller passes; (11, 12, 13, 14, 15, 16) gives "11" through
    /// "16".
    /// </summary>
    public static void MeltingEquipment(int item_id_1, int item_id_2, int item_id_3, int item_id_4, int item_id_5, int item_id_6)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["item_id_1"]= item_id_1.ToString();
        paramters["item_id_2"]= item_id_2.ToString();
        paramters["item_id_3"]= item_id_3.ToString();
        paramters["item_id_4"]= item_id_4.ToString();
        paramters["item_id_5"]= item_id_5.ToString();
        paramters["item_id_6"]= item_id_6.ToString();

        // The only equipment request in this class that raises the normal-level block.
        // rep_MeltingEquipment removes that normal tag, not the progress one.
        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal)); //Character->MeltingEquipment //使用中等遮罩
        HttpManager.Instance.SendPostRequest("MeltingEquipment",MeltingEquipment_ProtocolCallback=new ProtocolCallbackDelegate(rep_MeltingEquipment),paramters);
    }
    /// <summary>
    /// Handler for MeltingEquipment; it reports the final code on Server_MeltingEquipment.
    /// </summary>
    public static bool rep_MeltingEquipment(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->MeltingEquipment
        }
        NotifyMgr.Broadcast<int>("Server_MeltingEquipment", error_code); //Character->MeltingEquipment
        // Removes the normal-level tag to match the one MeltingEquipment added.
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate RefreshMeltingShop_ProtocolCallback =null;
    /// <summary>
    /// Sends one int, type, under the progress block; the value is forwarded as text, so type 1
    /// becomes "1".
    /// </summary>
    public static void RefreshMeltingShop(int type)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["type"]= type.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->RefreshMeltingShop //使用进度遮罩
        HttpManager.Instance.SendPostRequest("RefreshMeltingShop",RefreshMeltingShop_ProtocolCallback=new ProtocolCallbackDelegate(rep_RefreshMeltingShop),paramters);
    }
    /// <summary>
    /// Handles the RefreshMeltingShop reply and broadcasts Server_RefreshMeltingShop before
    /// lowering the mask.
    /// </summary>
    public static bool rep_RefreshMeltingShop(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->RefreshMeltingShop
        }
        NotifyMgr.Broadcast<int>("Server_RefreshMeltingShop", error_code); //Character->RefreshMeltingShop
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate BuyMeltingShop_ProtocolCallback =null;
    /// <summary>
    /// Posts meltingshop_id for BuyMeltingShop. Each call adds a progress block of its own and
    /// relies on its own reply to remove it.
    /// </summary>
    public static void BuyMeltingShop(int meltingshop_id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["meltingshop_id"]= meltingshop_id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->BuyMeltingShop //使用进度遮罩
        HttpManager.Instance.SendPostRequest("BuyMeltingShop",BuyMeltingShop_ProtocolCallback=new ProtocolCallbackDelegate(rep_BuyMeltingShop),paramters);
    }
    /// <summary>
    /// BuyMeltingShop reply handler. Success depends on the code after parsing, not on the code the
    /// reply arrived with.
    /// </summary>
    public static bool rep_BuyMeltingShop(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->BuyMeltingShop
        }
        NotifyMgr.Broadcast<int>("Server_BuyMeltingShop", error_code); //Character->BuyMeltingShop
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate UpdateSkillSlot_ProtocolCallback =null;
    /// <summary>
    /// Sends five slot values as equip_slot_1 to equip_slot_5, plus type, and all six keys are
    /// always present. For example, slots 101 to 105 with type 0 give equip_slot_1="101" through
    /// equip_slot_5="105" and type="0".
    /// </summary>
    public static void UpdateSkillSlot(int equip_slot_1, int equip_slot_2, int equip_slot_3, int equip_slot_4, int equip_slot_5, int type)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["equip_slot_1"]= equip_slot_1.ToString();
        paramters["equip_slot_2"]= equip_slot_2.ToString();
        paramters["equip_slot_3"]= equip_slot_3.ToString();
        paramters["equip_slot_4"]= equip_slot_4.ToString();
        paramters["equip_slot_5"]= equip_slot_5.ToString();
        paramters["type"]= type.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->UpdateSkillSlot //使用进度遮罩
        HttpManager.Instance.SendPostRequest("UpdateSkillSlot",UpdateSkillSlot_ProtocolCallback=new ProtocolCallbackDelegate(rep_UpdateSkillSlot),paramters);
    }
    /// <summary>
    /// UpdateSkillSlot reply handler; it clears the progress tag after broadcasting
    /// Server_UpdateSkillSlot.
    /// </summary>
    public static bool rep_UpdateSkillSlot(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->UpdateSkillSlot
        }
        NotifyMgr.Broadcast<int>("Server_UpdateSkillSlot", error_code); //Character->UpdateSkillSlot
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate LearnSkill_ProtocolCallback =null;
    /// <summary>
    /// Sends skill_proto and level. The level is whatever value the caller passes, sent as text
    /// with no check here.
    /// </summary>
    public static void LearnSkill(int skill_proto, int level)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["skill_proto"]= skill_proto.ToString();
        paramters["level"]= level.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->LearnSkill //使用进度遮罩
        HttpManager.Instance.SendPostRequest("LearnSkill",LearnSkill_ProtocolCallback=new ProtocolCallbackDelegate(rep_LearnSkill),paramters);
    }
    /// <summary>
    /// Handler for LearnSkill: parse, broadcast, unblock, then report success as a bool.
    /// </summary>
    public static bool rep_LearnSkill(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->LearnSkill
        }
        NotifyMgr.Broadcast<int>("Server_LearnSkill", error_code); //Character->LearnSkill
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate SkillAddRune_ProtocolCallback =null;
    /// <summary>
    /// Sends skill_id, rune_id and is_pvp. is_pvp is an int, so it goes out as digits (1 as "1"),
    /// not as a true/false word.
    /// </summary>
    public static void SkillAddRune(int skill_id, int rune_id, int is_pvp)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["skill_id"]= skill_id.ToString();
        paramters["rune_id"]= rune_id.ToString();
        paramters["is_pvp"]= is_pvp.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->SkillAddRune //使用进度遮罩
        HttpManager.Instance.SendPostRequest("SkillAddRune",SkillAddRune_ProtocolCallback=new ProtocolCallbackDelegate(rep_SkillAddRune),paramters);
    }
    /// <summary>
    /// SkillAddRune reply handler. Server_SkillAddRune carries the code after parsing, or the
    /// incoming code unchanged if it was not a success.
    /// </summary>
    public static bool rep_SkillAddRune(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->SkillAddRune
        }
        NotifyMgr.Broadcast<int>("Server_SkillAddRune", error_code); //Character->SkillAddRune
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate UnlockRune_ProtocolCallback =null;
    /// <summary>
    /// Posts rune_id alone, the same key name that SkillAddRune also uses.
    /// </summary>
    public static void UnlockRune(int rune_id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["rune_id"]= rune_id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->UnlockRune //使用进度遮罩
        HttpManager.Instance.SendPostRequest("UnlockRune",UnlockRune_ProtocolCallback=new ProtocolCallbackDelegate(rep_UnlockRune),paramters);
    }
    /// <summary>
    /// Reports UnlockRune on Server_UnlockRune. A code other than ERRORNO_SUCCESSFUL skips the
    /// parse and is reported as received.
    /// </summary>
    public static bool rep_UnlockRune(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->UnlockRune
        }
        NotifyMgr.Broadcast<int>("Server_UnlockRune", error_code); //Character->UnlockRune
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate GetFriendsList_ProtocolCallback =null;
    /// <summary>
    /// A no-argument request whose empty map is still posted under the progress block. Its result
    /// reaches callers only through the handler and its event.
    /// </summary>
    public static void GetFriendsList()
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->GetFriendsList //使用进度遮罩
        HttpManager.Instance.SendPostRequest("GetFriendsList",GetFriendsList_ProtocolCallback=new ProtocolCallbackDelegate(rep_GetFriendsList),paramters);
    }
    /// <summary>
    /// Parses the GetFriendsList reply when the code is a success. Anything the reply carries is
    /// handled inside parseServerData; this method itself only broadcasts an int and returns a
    /// bool.
    /// </summary>
    public static bool rep_GetFriendsList(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->GetFriendsList
        }
        NotifyMgr.Broadcast<int>("Server_GetFriendsList", error_code); //Character->GetFriendsList
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate GetCharacterDetail_ProtocolCallback =null;
    /// <summary>
    /// Sends character_id for GetCharacterDetail, so an id of 42 goes out as character_id="42".
    /// </summary>
    public static void GetCharacterDetail(int character_id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["character_id"]= character_id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->GetCharacterDetail //使用进度遮罩
        HttpManager.Instance.SendPostRequest("GetCharacterDetail",GetCharacterDetail_ProtocolCallback=new ProtocolCallbackDelegate(rep_GetCharacterDetail),paramters);
    }
    /// <summary>
    /// Reply handler for GetCharacterDetail. Listeners on Server_GetCharacterDetail receive only
    /// the code, so any detail from the reply depends on what parseServerData did with data.
    /// </summary>
    public static bool rep_GetCharacterDetail(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->GetCharacterDetail
        }
        NotifyMgr.Broadcast<int>("Server_GetCharacterDetail", error_code); //Character->GetCharacterDetail
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate BuyDailyLimit_ProtocolCallback =null;
    /// <summary>
    /// Sends module and num. Both are ints, so building the fields cannot throw, and each is
    /// forwarded as text.
    /// </summary>
    public static void BuyDailyLimit(int module, int num)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["module"]= module.ToString();
        paramters["num"]= num.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->BuyDailyLimit //使用进度遮罩
        HttpManager.Instance.SendPostRequest("BuyDailyLimit",BuyDailyLimit_ProtocolCallback=new ProtocolCallbackDelegate(rep_BuyDailyLimit),paramters);
    }
    /// <summary>
    /// BuyDailyLimit reply handler; the progress block stays up until after Server_BuyDailyLimit
    /// has been broadcast.
    /// </summary>
    public static bool rep_BuyDailyLimit(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->BuyDailyLimit
        }
        NotifyMgr.Broadcast<int>("Server_BuyDailyLimit", error_code); //Character->BuyDailyLimit
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate PetGetInfo_ProtocolCallback =null;
    /// <summary>
    /// Takes no arguments, like QuickBattle and GetFriendsList. The progress mask is raised and an
    /// empty map is posted.
    /// </summary>
    public static void PetGetInfo()
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->PetGetInfo //使用进度遮罩
        HttpManager.Instance.SendPostRequest("PetGetInfo",PetGetInfo_ProtocolCallback=new ProtocolCallbackDelegate(rep_PetGetInfo),paramters);
    }
    /// <summary>
    /// Handles the PetGetInfo reply. A failed incoming code leaves data unparsed and is broadcast
    /// as is.
    /// </summary>
    public static bool rep_PetGetInfo(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->PetGetInfo
        }
        NotifyMgr.Broadcast<int>("Server_PetGetInfo", error_code); //Character->PetGetInfo
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate PetToSlot_ProtocolCallback =null;
    /// <summary>
    /// Sends pet_proto_id and slot; PetToSlot(7, 2), for example, sends pet_proto_id="7" and
    /// slot="2".
    /// </summary>
    public static void PetToSlot(int pet_proto_id, int slot)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["pet_proto_id"]= pet_proto_id.ToString();
        paramters["slot"]= slot.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->PetToSlot //使用进度遮罩
        HttpManager.Instance.SendPostRequest("PetToSlot",PetToSlot_ProtocolCallback=new ProtocolCallbackDelegate(rep_PetToSlot),paramters);
    }
    /// <summary>
    /// PetToSlot reply handler, returning true only when the final code is ERRORNO_SUCCESSFUL.
    /// </summary>
    public static bool rep_PetToSlot(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->PetToSlot
        }
        NotifyMgr.Broadcast<int>("Server_PetToSlot", error_code); //Character->PetToSlot
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate PetFeed_ProtocolCallback =null;
    /// <summary>
    /// Sends pet_proto_id, pet_food_id and num as text. num is not bounded here, so the request
    /// carries whatever count the caller passes.
    /// </summary>
    public static void PetFeed(int pet_proto_id, int pet_food_id, int num)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["pet_proto_id"]= pet_proto_id.ToString();
        paramters["pet_food_id"]= pet_food_id.ToString();
        paramters["num"]= num.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->PetFeed //使用进度遮罩
        HttpManager.Instance.SendPostRequest("PetFeed",PetFeed_ProtocolCallback=new ProtocolCallbackDelegate(rep_PetFeed),paramters);
    }
    /// <summary>
    /// Handles the PetFeed reply and clears the progress tag after Server_PetFeed is broadcast.
    /// </summary>
    public static bool rep_PetFeed(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->PetFeed
        }
        NotifyMgr.Broadcast<int>("Server_PetFeed", error_code); //Character->PetFeed
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate PetCombine_ProtocolCallback =null;
    /// <summary>
    /// Posts pet_piece_id as its only field, under the progress block.
    /// </summary>
    public static void PetCombine(int pet_piece_id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["pet_piece_id"]= pet_piece_id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->PetCombine //使用进度遮罩
        HttpManager.Instance.SendPostRequest("PetCombine",PetCombine_ProtocolCallback=new ProtocolCallbackDelegate(rep_PetCombine),paramters);
    }
    /// <summary>
    /// PetCombine reply handler; its result is carried by Server_PetCombine and the returned bool.
    /// </summary>
    public static bool rep_PetCombine(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->PetCombine
        }
        NotifyMgr.Broadcast<int>("Server_PetCombine", error_code); //Character->PetCombine
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate PetReroll_ProtocolCallback =null;
    /// <summary>
    /// Sends pet_proto_id, type and slot. The same slot key name is also used by PetToSlot.
    /// </summary>
    public static void PetReroll(int pet_proto_id, int type, int slot)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["pet_proto_id"]= pet_proto_id.ToString();
        paramters["type"]= type.ToString();
        paramters["slot"]= slot.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->PetReroll //使用进度遮罩
        HttpManager.Instance.SendPostRequest("PetReroll",PetReroll_ProtocolCallback=new ProtocolCallbackDelegate(rep_PetReroll),paramters);
    }
    /// <summary>
    /// Handles the PetReroll reply. Parsing happens only for a success code, and its result
    /// replaces that code.
    /// </summary>
    public static bool rep_PetReroll(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->PetReroll
        }
        NotifyMgr.Broadcast<int>("Server_PetReroll", error_code); //Character->PetReroll
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate PetAddStar_ProtocolCallback =null;
    /// <summary>
    /// Sends only pet_proto_id. PetAwake builds the same single-field map and differs only in
    /// protocol name and event name.
    /// </summary>
    public static void PetAddStar(int pet_proto_id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["pet_proto_id"]= pet_proto_id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->PetAddStar //使用进度遮罩
        HttpManager.Instance.SendPostRequest("PetAddStar",PetAddStar_ProtocolCallback=new ProtocolCallbackDelegate(rep_PetAddStar),paramters);
    }
    /// <summary>
    /// PetAddStar reply handler, broadcasting Server_PetAddStar before the mask is lowered.
    /// </summary>
    public static bool rep_PetAddStar(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->PetAddStar
        }
        NotifyMgr.Broadcast<int>("Server_PetAddStar", error_code); //Character->PetAddStar
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate PetAwake_ProtocolCallback =null;
    /// <summary>
    /// Sends pet_proto_id under PetAwake with the progress block.
    /// </summary>
    public static void PetAwake(int pet_proto_id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["pet_proto_id"]= pet_proto_id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->PetAwake //使用进度遮罩
        HttpManager.Instance.SendPostRequest("PetAwake",PetAwake_ProtocolCallback=new ProtocolCallbackDelegate(rep_PetAwake),paramters);
    }
    /// <summary>
    /// PetAwake handler. Listeners must use Server_PetAwake; Server_PetAddStar is a separate event.
    /// </summary>
    public static bool rep_PetAwake(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->PetAwake
        }
        NotifyMgr.Broadcast<int>("Server_PetAwake", error_code); //Character->PetAwake
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate PetAdventureRefresh_ProtocolCallback =null;
    /// <summary>
    /// is_diamond is an int sent as decimal text, so 0 goes out as "0".
    /// </summary>
    public static void PetAdventureRefresh(int is_diamond)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["is_diamond"]= is_diamond.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->PetAdventureRefresh //使用进度遮罩
        HttpManager.Instance.SendPostRequest("PetAdventureRefresh",PetAdventureRefresh_ProtocolCallback=new ProtocolCallbackDelegate(rep_PetAdventureRefresh),paramters);
    }
    /// <summary>
    /// Handles the PetAdventureRefresh reply with the shared parse, broadcast and unblock sequence.
    /// </summary>
    public static bool rep_PetAdventureRefresh(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->PetAdventureRefresh
        }
        NotifyMgr.Broadcast<int>("Server_PetAdventureRefresh", error_code); //Character->PetAdventureRefresh
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate PetAdventureStart_ProtocolCallback =null;
    /// <summary>
    /// Sends advanture_instance_id, the three pet values pet_1 to pet_3, and is_double. All five
    /// are ints, so the call cannot fail while building fields.
    /// </summary>
    public static void PetAdventureStart(int advanture_instance_id, int pet_1, int pet_2, int pet_3, int is_double)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        // The key advanture_instance_id is also sent by PetAdventureCommit, and both must use this
        // exact string.
        paramters["advanture_instance_id"]= advanture_instance_id.ToString();
        paramters["pet_1"]= pet_1.ToString();
        paramters["pet_2"]= pet_2.ToString();
        paramters["pet_3"]= pet_3.ToString();
        paramters["is_double"]= is_double.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->PetAdventureStart //使用进度遮罩
        HttpManager.Instance.SendPostRequest("PetAdventureStart",PetAdventureStart_ProtocolCallback=new ProtocolCallbackDelegate(rep_PetAdventureStart),paramters);
    }
    /// <summary>
    /// PetAdventureStart reply handler; its final code goes out on Server_PetAdventureStart.
    /// </summary>
    public static bool rep_PetAdventureStart(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->PetAdventureStart
        }
        NotifyMgr.Broadcast<int>("Server_PetAdventureStart", error_code); //Character->PetAdventureStart
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate PetAdventureCommit_ProtocolCallback =null;
    /// <summary>
    /// Sends advanture_instance_id and use_diamond, both as int text.
    /// </summary>
    public static void PetAdventureCommit(int advanture_instance_id, int use_diamond)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["advanture_instance_id"]= advanture_instance_id.ToString();
        paramters["use_diamond"]= use_diamond.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->PetAdventureCommit //使用进度遮罩
        HttpManager.Instance.SendPostRequest("PetAdventureCommit",PetAdventureCommit_ProtocolCallback=new ProtocolCallbackDelegate(rep_PetAdventureCommit),paramters);
    }
    /// <summary>
    /// Handles the PetAdventureCommit reply and returns whether the parsed code is a success.
    /// </summary>
    public static bool rep_PetAdventureCommit(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->PetAdventureCommit
        }
        NotifyMgr.Broadcast<int>("Server_PetAdventureCommit", error_code); //Character->PetAdventureCommit
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate GuideComplete_ProtocolCallback =null;
    /// <summary>
    /// Sends id under the progress block. StoryChapterComplete, CutsceneComplete, FormationUnlock
    /// and FormationDouble send the same single id field.
    /// </summary>
    public static void GuideComplete(int id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["id"]= id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->GuideComplete //使用进度遮罩
        HttpManager.Instance.SendPostRequest("GuideComplete",GuideComplete_ProtocolCallback=new ProtocolCallbackDelegate(rep_GuideComplete),paramters);
    }
    /// <summary>
    /// GuideComplete reply handler; it lowers the progress tag only after the broadcast.
    /// </summary>
    public static bool rep_GuideComplete(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->GuideComplete
        }
        NotifyMgr.Broadcast<int>("Server_GuideComplete", error_code); //Character->GuideComplete
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate StoryComplete_ProtocolCallback =null;
    /// <summary>
    /// Unlike GuideComplete, the id here arrives as a string in id_str, so a null id_str throws
    /// before the block is raised.
    /// </summary>
    public static void StoryComplete(string id_str)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["id_str"]= id_str.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->StoryComplete //使用进度遮罩
        HttpManager.Instance.SendPostRequest("StoryComplete",StoryComplete_ProtocolCallback=new ProtocolCallbackDelegate(rep_StoryComplete),paramters);
    }
    /// <summary>
    /// Handles the StoryComplete reply. A non-success code skips parsing and reaches
    /// Server_StoryComplete unchanged.
    /// </summary>
    public static bool rep_StoryComplete(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->StoryComplete
        }
        NotifyMgr.Broadcast<int>("Server_StoryComplete", error_code); //Character->StoryComplete
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate StoryChapterComplete_ProtocolCallback =null;
    /// <summary>
    /// Sends an int id for StoryChapterComplete, separate from StoryComplete's string id_str.
    /// </summary>
    public static void StoryChapterComplete(int id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["id"]= id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->StoryChapterComplete //使用进度遮罩
        HttpManager.Instance.SendPostRequest("StoryChapterComplete",StoryChapterComplete_ProtocolCallback=new ProtocolCallbackDelegate(rep_StoryChapterComplete),paramters);
    }
    /// <summary>
    /// StoryChapterComplete reply handler, reporting on Server_StoryChapterComplete.
    /// </summary>
    public static bool rep_StoryChapterComplete(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->StoryChapterComplete
        }
        NotifyMgr.Broadcast<int>("Server_StoryChapterComplete", error_code); //Character->StoryChapterComplete
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate CutsceneComplete_ProtocolCallback =null;
    /// <summary>
    /// Sends an int id for CutsceneComplete under the progress block.
    /// </summary>
    public static void CutsceneComplete(int id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["id"]= id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->CutsceneComplete //使用进度遮罩
        HttpManager.Instance.SendPostRequest("CutsceneComplete",CutsceneComplete_ProtocolCallback=new ProtocolCallbackDelegate(rep_CutsceneComplete),paramters);
    }
    /// <summary>
    /// CutsceneComplete handler: parse on success, broadcast, unblock, return the success check.
    /// </summary>
    public static bool rep_CutsceneComplete(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->CutsceneComplete
        }
        NotifyMgr.Broadcast<int>("Server_CutsceneComplete", error_code); //Character->CutsceneComplete
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate TipsGetList_ProtocolCallback =null;
    /// <summary>
    /// Another no-argument call, but this one uses the normal-level block, so rep_TipsGetList
    /// removes the normal tag.
    /// </summary>
    public static void TipsGetList()
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal)); //Character->TipsGetList //使用中等遮罩
        HttpManager.Instance.SendPostRequest("TipsGetList",TipsGetList_ProtocolCallback=new ProtocolCallbackDelegate(rep_TipsGetList),paramters);
    }
    /// <summary>
    /// TipsGetList reply handler; it broadcasts Server_TipsGetList before lowering the normal-level
    /// block.
    /// </summary>
    public static bool rep_TipsGetList(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->TipsGetList
        }
        NotifyMgr.Broadcast<int>("Server_TipsGetList", error_code); //Character->TipsGetList
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Normal));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate TipsRead_ProtocolCallback =null;
    /// <summary>
    /// Sends an int id and a string parameter. A null parameter throws at its ToString after id has
    /// been set and before the block is raised.
    /// </summary>
    public static void TipsRead(int id, string parameter)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["id"]= id.ToString();
        paramters["parameter"]= parameter.ToString();

        // TipsRead returns to the progress tag, unlike TipsGetList just above it, and rep_TipsRead
        // removes progress to match.
        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->TipsRead //使用进度遮罩
        HttpManager.Instance.SendPostRequest("TipsRead",TipsRead_ProtocolCallback=new ProtocolCallbackDelegate(rep_TipsRead),paramters);
    }
    /// <summary>
    /// Handles the TipsRead reply and reports it on Server_TipsRead.
    /// </summary>
    public static bool rep_TipsRead(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->TipsRead
        }
        NotifyMgr.Broadcast<int>("Server_TipsRead", error_code); //Character->TipsRead
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate FormationUnlock_ProtocolCallback =null;
    /// <summary>
    /// Sends an int id for FormationUnlock, sharing the single-field shape of FormationDouble.
    /// </summary>
    public static void FormationUnlock(int id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["id"]= id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->FormationUnlock //使用进度遮罩
        HttpManager.Instance.SendPostRequest("FormationUnlock",FormationUnlock_ProtocolCallback=new ProtocolCallbackDelegate(rep_FormationUnlock),paramters);
    }
    /// <summary>
    /// FormationUnlock reply handler; its event is separate from FormationDouble's, even though the
    /// request fields match.
    /// </summary>
    public static bool rep_FormationUnlock(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->FormationUnlock
        }
        NotifyMgr.Broadcast<int>("Server_FormationUnlock", error_code); //Character->FormationUnlock
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate FormationDouble_ProtocolCallback =null;
    /// <summary>
    /// Sends an int id for FormationDouble under the progress block.
    /// </summary>
    public static void FormationDouble(int id)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["id"]= id.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->FormationDouble //使用进度遮罩
        HttpManager.Instance.SendPostRequest("FormationDouble",FormationDouble_ProtocolCallback=new ProtocolCallbackDelegate(rep_FormationDouble),paramters);
    }
    /// <summary>
    /// FormationDouble reply handler, returning true only when the final code is
    /// ERRORNO_SUCCESSFUL.
    /// </summary>
    public static bool rep_FormationDouble(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->FormationDouble
        }
        NotifyMgr.Broadcast<int>("Server_FormationDouble", error_code); //Character->FormationDouble
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
    static ProtocolCallbackDelegate UseItem_ProtocolCallback =null;
    /// <summary>
    /// Sends id and num for UseItem; UseItem(5, 3) produces id="5" and num="3".
    /// </summary>
    public static void UseItem(int id, int num)
    {
        Dictionary<string, string> paramters = new Dictionary<string, string>();
        paramters["id"]= id.ToString();
        paramters["num"]= num.ToString();

        ProtocolManager.AddProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress)); //Character->UseItem //使用进度遮罩
        HttpManager.Instance.SendPostRequest("UseItem",UseItem_ProtocolCallback=new ProtocolCallbackDelegate(rep_UseItem),paramters);
    }
    /// <summary>
    /// UseItem reply handler. As in every handler here, the final code is broadcast first and the
    /// matching progress tag is removed afterwards.
    /// </summary>
    public static bool rep_UseItem(string data, int error_code, string procotol_name,Dictionary<string, string> parameters)
    {
        if (error_code == ProtocolSetting.ERRORNO_SUCCESSFUL)
            {
                
       error_code = DataManager.parseServerData(data, procotol_name, parameters); //Character->UseItem
        }
        NotifyMgr.Broadcast<int>("Server_UseItem", error_code); //Character->UseItem
        ProtocolManager.RemoveProtocolBlock((int)(ProtocolSetting.ProtocolBlockTag.ProtocolBlockTag_Progress));
        return error_code==ProtocolSetting.ERRORNO_SUCCESSFUL;
    } 
}
