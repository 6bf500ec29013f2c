/*
 * Sends every guild request to the game server and handles its reply through a pair of static
 * methods per request. Each sender puts its arguments, converted to strings, into a fresh
 * dictionary, adds a protocol block of 1 and posts the request under its protocol name with its
 * cached handler. Each handler parses the reply data only when the incoming error code is 0,
 * broadcasts the final code under a "Server_" notification name and then removes the block.
 * Callers don't receive results from the senders; they subscribe to the matching notification,
 * where 0 means both the transport and the parse succeeded.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every member is static and there is no instance state, so all callers share one set of cached
/// callback fields.
/// </summary>
public class Protocol_guild
{
    /// <summary>
    /// These hold one cached callback per request: each is null until its sender first runs, then
    /// holds a delegate to the matching rep_ method. Later calls reuse it instead of creating a new
    /// delegate each time. The fields are private and are assigned only in the `??` expressions
    /// below, so each holds either null or its own handler.
    /// </summary>
    private static ProtocolCallbackDelegate cb_GuildCreate;
    private static ProtocolCallbackDelegate cb_GuildDismiss;
    private static ProtocolCallbackDelegate cb_GuildJoin;
    private static ProtocolCallbackDelegate cb_GuildQuit;
    private static ProtocolCallbackDelegate cb_GuildGetList;
    private static ProtocolCallbackDelegate cb_GuildSearch;
    private static ProtocolCallbackDelegate cb_GuildApplicationGet;
    private static ProtocolCallbackDelegate cb_GuildApplicationAccept;
    private static ProtocolCallbackDelegate cb_GuildApplicationDecline;
    private static ProtocolCallbackDelegate cb_GuildMemberGetList;
    private static ProtocolCallbackDelegate cb_GuildMemberGetDetail;
    private static ProtocolCallbackDelegate cb_GuildMemberPromote;
    private static ProtocolCallbackDelegate cb_GuildMemberDemotion;
    private static ProtocolCallbackDelegate cb_GuildMemberKick;
    private static ProtocolCallbackDelegate cb_GuildChangeNotice;
    private static ProtocolCallbackDelegate cb_GuildChangeIcon;
    private static ProtocolCallbackDelegate cb_GuildChangeLeader;
    private static ProtocolCallbackDelegate cb_GuildCaptureLeader;
    private static ProtocolCallbackDelegate cb_GuildPray;
    private static ProtocolCallbackDelegate cb_GuildPrayLog;
    private static ProtocolCallbackDelegate cb_GuildTechGetList;
    private static ProtocolCallbackDelegate cb_GuildTechUnlock;
    private static ProtocolCallbackDelegate cb_GuildTechUpgrade;
    private static ProtocolCallbackDelegate cb_GuildShopRefresh;
    private static ProtocolCallbackDelegate cb_GuildShopBuy;
    private static ProtocolCallbackDelegate cb_GuildTrainStart;
    private static ProtocolCallbackDelegate cb_GuildTrainCommit;
    private static ProtocolCallbackDelegate cb_GuildTrainGetResultList;
    private static ProtocolCallbackDelegate cb_GuildTrainGetAward;
    private static ProtocolCallbackDelegate cb_GuildStageDpsList;
    private static ProtocolCallbackDelegate cb_GuildStageGetProgress;
    private static ProtocolCallbackDelegate cb_GuildStageGetAward;
    private static ProtocolCallbackDelegate cb_GuildDonateGetList;
    private static ProtocolCallbackDelegate cb_GuildDonateRequest;
    private static ProtocolCallbackDelegate cb_GuildDonateSend;

    /// <summary>
    /// Both arguments go through string.ToString(), so a null name or icon throws
    /// NullReferenceException. That happens before AddProtocolBlock, so a failed call leaves no
    /// block behind and sends nothing.
    /// </summary>
    public static void GuildCreate(string name, string icon)
    {
        // The dictionary keys are the field names the server sees. Values are set through the
        // indexer, so a repeated key would overwrite the earlier value rather than throw.
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["name"] = name.ToString();
        lo_parameters ["icon"] = icon.ToString();
        // The block is added before the post so it is already in place by the time any reply
        // handler removes it. Every sender in this class adds exactly 1, matching the 1 its
        // handler removes.
        ProtocolManager.AddProtocolBlock(1);
        // On the first call `cb_GuildCreate` is null, so `??` assigns rep_GuildCreate and passes
        // that new delegate. Later calls pass the stored one. The final 0 is forwarded unchanged,
        // as in every sender here.
        HttpManager.Instance.SendPostRequest("GuildCreate", cb_GuildCreate ?? (cb_GuildCreate = rep_GuildCreate), lo_parameters, 0);
    }

    /// <summary>
    /// Takes the reply and reports a single result code. A nonzero incoming code, such as 3, skips
    /// parsing and is broadcast and returned as false. An incoming 0 is replaced by
    /// parseServerData's result: a result of 0 yields true, and anything else is broadcast and
    /// yields false.
    /// </summary>
    public static bool rep_GuildCreate(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        // Parsing happens only when the request itself reported no error, so reply data is never
        // read for a failed request.
        if (error_code == 0)
        {
            // The parse result overwrites error_code, so listeners see a single code and cannot
            // tell a transport failure from a parse failure with the same value.
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        // The broadcast runs before the block is removed, so listeners react while the block is
        // still held. Subscribers must use this exact string.
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildCreate", error_code);
        // This removal pairs with the AddProtocolBlock(1) in GuildCreate. Any new handler must
        // keep the pair, or the block added by its sender is never released.
        ProtocolManager.RemoveProtocolBlock(1);
        // True only when both the transport code and the parse code are 0.
        return error_code == 0;
    }

    /// <summary>
    /// No arguments, so an empty dictionary is posted. The same block, post and handler steps still
    /// apply.
    /// </summary>
    public static void GuildDismiss()
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        ProtocolManager.AddProtocolBlock(1);
        // The empty dictionary is still passed rather than null, keeping the same call shape as
        // the senders that carry fields.
        HttpManager.Instance.SendPostRequest("GuildDismiss", cb_GuildDismiss ?? (cb_GuildDismiss = rep_GuildDismiss), lo_parameters, 0);
    }

    /// <summary>
    /// Same flow as rep_GuildCreate: it parses only on 0, broadcasts "Server_GuildDismiss", then
    /// releases the block.
    /// </summary>
    public static bool rep_GuildDismiss(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildDismiss", error_code);
        // Runs on both success and failure paths, so the dismiss block is released whatever the
        // outcome.
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// guild_id is formatted with int.ToString(), so 1024 is sent as "1024".
    /// </summary>
    public static void GuildJoin(int guild_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["guild_id"] = guild_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        // The handler is cached in `cb_GuildJoin` on the first join and reused for later joins.
        HttpManager.Instance.SendPostRequest("GuildJoin", cb_GuildJoin ?? (cb_GuildJoin = rep_GuildJoin), lo_parameters, 0);
    }

    /// <summary>
    /// Listeners on "Server_GuildJoin" get the parse result when the request succeeded, or the
    /// request's own error code when it did not.
    /// </summary>
    public static bool rep_GuildJoin(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildJoin", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Like GuildDismiss, this sends no fields; the action is identified only by the protocol name
    /// "GuildQuit".
    /// </summary>
    public static void GuildQuit()
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildQuit", cb_GuildQuit ?? (cb_GuildQuit = rep_GuildQuit), lo_parameters, 0);
    }

    /// <summary>
    /// A false return and a nonzero broadcast code always come from the same value of error_code.
    /// </summary>
    public static bool rep_GuildQuit(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildQuit", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// search_type is sent as its decimal string. The values the server accepts for it are not
    /// checked here.
    /// </summary>
    public static void GuildGetList(int search_type)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["search_type"] = search_type.ToString();
        ProtocolManager.AddProtocolBlock(1);
        // Each call posts a separate request with its own AddProtocolBlock(1). Two quick calls
        // therefore add two blocks, and each reply removes one.
        HttpManager.Instance.SendPostRequest("GuildGetList", cb_GuildGetList ?? (cb_GuildGetList = rep_GuildGetList), lo_parameters, 0);
    }

    /// <summary>
    /// The broadcast carries only the code. The list itself reaches the program only through what
    /// parseServerData does with data, procotol_name and parameters.
    /// </summary>
    public static bool rep_GuildGetList(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildGetList", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// keyword.ToString() throws on null before any block is added. An empty keyword is sent as an
    /// empty string without any check here.
    /// </summary>
    public static void GuildSearch(string keyword)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["keyword"] = keyword.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildSearch", cb_GuildSearch ?? (cb_GuildSearch = rep_GuildSearch), lo_parameters, 0);
    }

    /// <summary>
    /// Same parse-then-broadcast order. A search that fails in transport never reaches
    /// parseServerData.
    /// </summary>
    public static bool rep_GuildSearch(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildSearch", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// start and count are sent as separate string fields. For example, start 20 and count 10
    /// become "20" and "10", and no range check is made here.
    /// </summary>
    public static void GuildApplicationGet(int start, int count)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["start"] = start.ToString();
        lo_parameters ["count"] = count.ToString();
        ProtocolManager.AddProtocolBlock(1);
        // Both fields are already in the dictionary when it is handed to the post, so the order of
        // the two assignments above doesn't matter.
        HttpManager.Instance.SendPostRequest("GuildApplicationGet", cb_GuildApplicationGet ?? (cb_GuildApplicationGet = rep_GuildApplicationGet), lo_parameters, 0);
    }

    /// <summary>
    /// Handles the application page request. The bool result and the "Server_GuildApplicationGet"
    /// code follow the shared rule: 0 only on full success.
    /// </summary>
    public static bool rep_GuildApplicationGet(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildApplicationGet", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// application_id_arr is already a string and is passed through as is. Its format is not built
    /// or checked here, and null throws.
    /// </summary>
    public static void GuildApplicationAccept(string application_id_arr)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["application_id_arr"] = application_id_arr.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildApplicationAccept", cb_GuildApplicationAccept ?? (cb_GuildApplicationAccept = rep_GuildApplicationAccept), lo_parameters, 0);
    }

    /// <summary>
    /// Accept and decline use separate handlers and notification names, so listeners can tell which
    /// action a code belongs to.
    /// </summary>
    public static bool rep_GuildApplicationAccept(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildApplicationAccept", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Same single string field as GuildApplicationAccept, posted under a different protocol name
    /// with its own cached handler.
    /// </summary>
    public static void GuildApplicationDecline(string application_id_arr)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["application_id_arr"] = application_id_arr.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildApplicationDecline", cb_GuildApplicationDecline ?? (cb_GuildApplicationDecline = rep_GuildApplicationDecline), lo_parameters, 0);
    }

    /// <summary>
    /// Removing the block after the broadcast matches the order used by every handler in this
    /// class.
    /// </summary>
    public static bool rep_GuildApplicationDecline(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildApplicationDecline", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Sends no fields; the member list request is identified only by its protocol name.
    /// </summary>
    public static void GuildMemberGetList()
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildMemberGetList", cb_GuildMemberGetList ?? (cb_GuildMemberGetList = rep_GuildMemberGetList), lo_parameters, 0);
    }

    /// <summary>
    /// Listeners on "Server_GuildMemberGetList" should read member data from wherever
    /// parseServerData stores it. The notification itself carries only the code.
    /// </summary>
    public static bool rep_GuildMemberGetList(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildMemberGetList", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// character_id is the only field. The same key is used by promote, demote, kick and leader
    /// change, each under its own protocol name.
    /// </summary>
    public static void GuildMemberGetDetail(int character_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["character_id"] = character_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildMemberGetDetail", cb_GuildMemberGetDetail ?? (cb_GuildMemberGetDetail = rep_GuildMemberGetDetail), lo_parameters, 0);
    }

    /// <summary>
    /// A failed detail request broadcasts the incoming code untouched, so its value comes from
    /// HttpManager, not from parsing.
    /// </summary>
    public static bool rep_GuildMemberGetDetail(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildMemberGetDetail", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Sends the same "character_id" field as GuildMemberGetDetail; only the protocol name and the
    /// handler differ.
    /// </summary>
    public static void GuildMemberPromote(int character_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["character_id"] = character_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildMemberPromote", cb_GuildMemberPromote ?? (cb_GuildMemberPromote = rep_GuildMemberPromote), lo_parameters, 0);
    }

    /// <summary>
    /// Parses and broadcasts under "Server_GuildMemberPromote", then releases the block taken in
    /// GuildMemberPromote.
    /// </summary>
    public static bool rep_GuildMemberPromote(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildMemberPromote", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Mirrors GuildMemberPromote with the protocol name "GuildMemberDemotion".
    /// </summary>
    public static void GuildMemberDemotion(int character_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["character_id"] = character_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildMemberDemotion", cb_GuildMemberDemotion ?? (cb_GuildMemberDemotion = rep_GuildMemberDemotion), lo_parameters, 0);
    }

    /// <summary>
    /// The bool result is true only for code 0, the same value listeners of
    /// "Server_GuildMemberDemotion" receive.
    /// </summary>
    public static bool rep_GuildMemberDemotion(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildMemberDemotion", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// The kick target is passed by character_id as a decimal string, like the other member
    /// actions.
    /// </summary>
    public static void GuildMemberKick(int character_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["character_id"] = character_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildMemberKick", cb_GuildMemberKick ?? (cb_GuildMemberKick = rep_GuildMemberKick), lo_parameters, 0);
    }

    /// <summary>
    /// The block is released after the broadcast whether or not the kick succeeded.
    /// </summary>
    public static bool rep_GuildMemberKick(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildMemberKick", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// notice.ToString() throws on null before the block is added. Text is sent unchanged, with no
    /// length check here.
    /// </summary>
    public static void GuildChangeNotice(string notice)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["notice"] = notice.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildChangeNotice", cb_GuildChangeNotice ?? (cb_GuildChangeNotice = rep_GuildChangeNotice), lo_parameters, 0);
    }

    /// <summary>
    /// A parse failure replaces the 0 from the request, so listeners see the parse code instead.
    /// </summary>
    public static bool rep_GuildChangeNotice(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildChangeNotice", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Sends only the icon field, using the same key as GuildCreate's icon.
    /// </summary>
    public static void GuildChangeIcon(string icon)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["icon"] = icon.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildChangeIcon", cb_GuildChangeIcon ?? (cb_GuildChangeIcon = rep_GuildChangeIcon), lo_parameters, 0);
    }

    /// <summary>
    /// Broadcasts under "Server_GuildChangeIcon"; subscribers for GuildCreate's icon won't receive
    /// it because the name differs.
    /// </summary>
    public static bool rep_GuildChangeIcon(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildChangeIcon", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Hands leadership to character_id, sent in the same shared field as the member actions.
    /// </summary>
    public static void GuildChangeLeader(int character_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["character_id"] = character_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildChangeLeader", cb_GuildChangeLeader ?? (cb_GuildChangeLeader = rep_GuildChangeLeader), lo_parameters, 0);
    }

    /// <summary>
    /// Same parse, broadcast and release order; the result is true only when the final code is 0.
    /// </summary>
    public static bool rep_GuildChangeLeader(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildChangeLeader", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Sends no fields; the server acts on the request name alone, with no target character passed.
    /// </summary>
    public static void GuildCaptureLeader()
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildCaptureLeader", cb_GuildCaptureLeader ?? (cb_GuildCaptureLeader = rep_GuildCaptureLeader), lo_parameters, 0);
    }

    /// <summary>
    /// Distinct from rep_GuildChangeLeader: it uses its own notification name, so each leader
    /// action reports separately.
    /// </summary>
    public static bool rep_GuildCaptureLeader(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildCaptureLeader", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// The int type is sent as a decimal string, for example 2 as "2". Which values are valid is
    /// not checked here.
    /// </summary>
    public static void GuildPray(int type)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["type"] = type.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildPray", cb_GuildPray ?? (cb_GuildPray = rep_GuildPray), lo_parameters, 0);
    }

    /// <summary>
    /// Releases the pray block only after "Server_GuildPray" listeners have run.
    /// </summary>
    public static bool rep_GuildPray(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildPray", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// A parameterless request; the log is read from the reply by parseServerData.
    /// </summary>
    public static void GuildPrayLog()
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildPrayLog", cb_GuildPrayLog ?? (cb_GuildPrayLog = rep_GuildPrayLog), lo_parameters, 0);
    }

    /// <summary>
    /// A transport failure skips parsing, so nothing from data is applied when the log request
    /// fails.
    /// </summary>
    public static bool rep_GuildPrayLog(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildPrayLog", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Sends no fields and posts under "GuildTechGetList" with its own cached handler.
    /// </summary>
    public static void GuildTechGetList()
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildTechGetList", cb_GuildTechGetList ?? (cb_GuildTechGetList = rep_GuildTechGetList), lo_parameters, 0);
    }

    /// <summary>
    /// Listeners on "Server_GuildTechGetList" get 0 only when both the request and the parse
    /// succeeded.
    /// </summary>
    public static bool rep_GuildTechGetList(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildTechGetList", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// skill_id is the single field, and the same key is used by GuildTechUpgrade.
    /// </summary>
    public static void GuildTechUnlock(int skill_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["skill_id"] = skill_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildTechUnlock", cb_GuildTechUnlock ?? (cb_GuildTechUnlock = rep_GuildTechUnlock), lo_parameters, 0);
    }

    /// <summary>
    /// Unlock and upgrade report through separate notification names even though they send the same
    /// field.
    /// </summary>
    public static bool rep_GuildTechUnlock(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildTechUnlock", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Same payload shape as GuildTechUnlock, posted under the protocol name "GuildTechUpgrade".
    /// </summary>
    public static void GuildTechUpgrade(int skill_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["skill_id"] = skill_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildTechUpgrade", cb_GuildTechUpgrade ?? (cb_GuildTechUpgrade = rep_GuildTechUpgrade), lo_parameters, 0);
    }

    /// <summary>
    /// Follows the shared rule: parse on 0, broadcast the final code, remove one block.
    /// </summary>
    public static bool rep_GuildTechUpgrade(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildTechUpgrade", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// is_diamond is an int, not a bool, and is sent as its decimal string, for example 1 as "1".
    /// </summary>
    public static void GuildShopRefresh(int is_diamond)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["is_diamond"] = is_diamond.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildShopRefresh", cb_GuildShopRefresh ?? (cb_GuildShopRefresh = rep_GuildShopRefresh), lo_parameters, 0);
    }

    /// <summary>
    /// The broadcast code, not the bool return, is what UI listeners on "Server_GuildShopRefresh"
    /// receive.
    /// </summary>
    public static bool rep_GuildShopRefresh(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildShopRefresh", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// slot is sent unvalidated, so any int, including negative ones, reaches the server as text.
    /// </summary>
    public static void GuildShopBuy(int slot)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["slot"] = slot.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildShopBuy", cb_GuildShopBuy ?? (cb_GuildShopBuy = rep_GuildShopBuy), lo_parameters, 0);
    }

    /// <summary>
    /// The block from GuildShopBuy is removed here after "Server_GuildShopBuy" is broadcast.
    /// </summary>
    public static bool rep_GuildShopBuy(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildShopBuy", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Two int fields are sent together. For example, train_id 7 and friend_id 0 are posted as "7"
    /// and "0", with no check that friend_id is set.
    /// </summary>
    public static void GuildTrainStart(int train_id, int friend_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["train_id"] = train_id.ToString();
        lo_parameters ["friend_id"] = friend_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildTrainStart", cb_GuildTrainStart ?? (cb_GuildTrainStart = rep_GuildTrainStart), lo_parameters, 0);
    }

    /// <summary>
    /// Handles the train start reply with the same parse, broadcast and release sequence.
    /// </summary>
    public static bool rep_GuildTrainStart(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildTrainStart", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Sends only train_id, using the same key as GuildTrainStart.
    /// </summary>
    public static void GuildTrainCommit(int train_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["train_id"] = train_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildTrainCommit", cb_GuildTrainCommit ?? (cb_GuildTrainCommit = rep_GuildTrainCommit), lo_parameters, 0);
    }

    /// <summary>
    /// Commit gets its own notification, "Server_GuildTrainCommit", separate from the start
    /// notification.
    /// </summary>
    public static bool rep_GuildTrainCommit(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildTrainCommit", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// A parameterless request for training results.
    /// </summary>
    public static void GuildTrainGetResultList()
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildTrainGetResultList", cb_GuildTrainGetResultList ?? (cb_GuildTrainGetResultList = rep_GuildTrainGetResultList), lo_parameters, 0);
    }

    /// <summary>
    /// Result data is applied only through parseServerData; on failure only the code is broadcast.
    /// </summary>
    public static bool rep_GuildTrainGetResultList(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildTrainGetResultList", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// train_award_id is sent as a decimal string and is the only field.
    /// </summary>
    public static void GuildTrainGetAward(int train_award_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["train_award_id"] = train_award_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildTrainGetAward", cb_GuildTrainGetAward ?? (cb_GuildTrainGetAward = rep_GuildTrainGetAward), lo_parameters, 0);
    }

    /// <summary>
    /// A false return here means either the request or the parse reported a nonzero code.
    /// </summary>
    public static bool rep_GuildTrainGetAward(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildTrainGetAward", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Sends no fields and is posted under "GuildStageDpsList".
    /// </summary>
    public static void GuildStageDpsList()
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildStageDpsList", cb_GuildStageDpsList ?? (cb_GuildStageDpsList = rep_GuildStageDpsList), lo_parameters, 0);
    }

    /// <summary>
    /// Releases the block after broadcasting, like every other handler here.
    /// </summary>
    public static bool rep_GuildStageDpsList(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildStageDpsList", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// A parameterless request; progress data comes back only through the parse step.
    /// </summary>
    public static void GuildStageGetProgress()
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildStageGetProgress", cb_GuildStageGetProgress ?? (cb_GuildStageGetProgress = rep_GuildStageGetProgress), lo_parameters, 0);
    }

    /// <summary>
    /// Listeners on "Server_GuildStageGetProgress" receive the code, not the progress values.
    /// </summary>
    public static bool rep_GuildStageGetProgress(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildStageGetProgress", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// chapter_id selects which stage chapter's award is requested and is sent as a decimal string.
    /// </summary>
    public static void GuildStageGetAward(int chapter_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["chapter_id"] = chapter_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildStageGetAward", cb_GuildStageGetAward ?? (cb_GuildStageGetAward = rep_GuildStageGetAward), lo_parameters, 0);
    }

    /// <summary>
    /// Same handling as the other award handlers: parse on 0, broadcast, release.
    /// </summary>
    public static bool rep_GuildStageGetAward(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildStageGetAward", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Sends no fields and is posted under "GuildDonateGetList".
    /// </summary>
    public static void GuildDonateGetList()
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildDonateGetList", cb_GuildDonateGetList ?? (cb_GuildDonateGetList = rep_GuildDonateGetList), lo_parameters, 0);
    }

    /// <summary>
    /// If the request fails, the incoming code is broadcast and returned without reading data.
    /// </summary>
    public static bool rep_GuildDonateGetList(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildDonateGetList", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// pet_piece_id is the single field and is sent as a decimal string.
    /// </summary>
    public static void GuildDonateRequest(int pet_piece_id)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["pet_piece_id"] = pet_piece_id.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildDonateRequest", cb_GuildDonateRequest ?? (cb_GuildDonateRequest = rep_GuildDonateRequest), lo_parameters, 0);
    }

    /// <summary>
    /// Reports the donation request result under "Server_GuildDonateRequest" before removing the
    /// block.
    /// </summary>
    public static bool rep_GuildDonateRequest(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildDonateRequest", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }

    /// <summary>
    /// Both fields are ints sent as strings. For example, request_id 15 and num 3 become "15" and
    /// "3", and num is not checked for zero or a negative value here.
    /// </summary>
    public static void GuildDonateSend(int request_id, int num)
    {
        Dictionary<string, string> lo_parameters = new Dictionary<string, string>();
        lo_parameters ["request_id"] = request_id.ToString();
        lo_parameters ["num"] = num.ToString();
        ProtocolManager.AddProtocolBlock(1);
        HttpManager.Instance.SendPostRequest("GuildDonateSend", cb_GuildDonateSend ?? (cb_GuildDonateSend = rep_GuildDonateSend), lo_parameters, 0);
    }

    /// <summary>
    /// The last handler follows the same rule as the first: the final code decides both the
    /// broadcast and the bool result, and the block is always released.
    /// </summary>
    public static bool rep_GuildDonateSend(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
        }
        WelriLix.Util.Notify.NotifyMgr.Broadcast<int>("Server_GuildDonateSend", error_code);
        ProtocolManager.RemoveProtocolBlock(1);
        return error_code == 0;
    }
}
