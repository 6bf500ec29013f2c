/*
 * Sends activity requests (task completion, gift code exchange, sign-in, sharing, activity
 * execution) to the server as POST calls and turns each reply into a broadcast event. Each request
 * method fills a string dictionary of parameters, raises the protocol block count through
 * ProtocolManager, and passes HttpManager a callback delegate. The matching rep_ handler parses
 * the reply, broadcasts "Server_" plus the protocol name with the final error code, then lowers
 * the block count, so every send and its handler form a pair.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Util.Notify;

public class Protocol_activity
{
    /// <summary>
    /// Created on the first CompleteTask call and reused afterwards, so later requests skip
    /// allocating a new delegate; the other callback fields follow the same pattern.
    /// </summary>
    static ProtocolCallbackDelegate completeTaskCallback=null;
    public static void CompleteTask(int task_id,int task_type)
    {        
	    Dictionary<string, string> parameters = new Dictionary<string, string>();
	    parameters["task_id"] = task_id.ToString();
	    parameters["task_type"] = task_type.ToString();
        // Raised before sending so that rep_CompleteTask's RemoveProtocolBlock has a block to
        // release.
        ProtocolManager.AddProtocolBlock();
    	HttpManager.Instance.SendPostRequest("CompleteTask", completeTaskCallback ?? (completeTaskCallback = new ProtocolCallbackDelegate(rep_CompleteTask)), parameters);
    }
    public static bool rep_CompleteTask(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        // Server data is parsed only when the transport reports 0; otherwise the transport's code
        // goes to listeners unchanged.
        if (error_code == 0)
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
    	// Listeners receive the code before the block is removed, so they still run while the
    	// block is held.
    	NotifyMgr.Broadcast<int>("Server_CompleteTask", error_code);
    	ProtocolManager.RemoveProtocolBlock();
    	// True only when both the transport and DataManager.parseServerData returned 0.
    	return error_code == 0;
    }
    
    static ProtocolCallbackDelegate giftCodeExchangeCallback=null;
    public static void GiftCodeExchange(string gift_code)
    {
	    Dictionary<string, string> parameters = new Dictionary<string, string>();
	    parameters["gift_code"] = gift_code.ToString();
        ProtocolManager.AddProtocolBlock();
    	HttpManager.Instance.SendPostRequest("GiftCodeExchange", giftCodeExchangeCallback ?? (giftCodeExchangeCallback = new ProtocolCallbackDelegate(rep_GiftCodeExchange)), parameters);
    }
    public static bool rep_GiftCodeExchange(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
    	NotifyMgr.Broadcast<int>("Server_GiftCodeExchange", error_code);
    	ProtocolManager.RemoveProtocolBlock();
    	return error_code == 0;
    }
    
    static ProtocolCallbackDelegate signInCallback=null;
    public static void SignIn(int signin_type)
    {
	    Dictionary<string, string> parameters = new Dictionary<string, string>();
	    parameters["signin_type"] = signin_type.ToString();
        ProtocolManager.AddProtocolBlock();
    	HttpManager.Instance.SendPostRequest("SignIn", signInCallback ?? (signInCallback = new ProtocolCallbackDelegate(rep_SignIn)), parameters);
    }
    public static bool rep_SignIn(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
    	NotifyMgr.Broadcast<int>("Server_SignIn", error_code);
    	ProtocolManager.RemoveProtocolBlock();
    	return error_code == 0;
    }
    
    static ProtocolCallbackDelegate shareGameCallback=null;
    public static void ShareGame()
    {
	    // ShareGame sends no fields, but the handler still receives this empty dictionary.
	    Dictionary<string, string> parameters = new Dictionary<string, string>();
        ProtocolManager.AddProtocolBlock();
    	HttpManager.Instance.SendPostRequest("ShareGame", shareGameCallback ?? (shareGameCallback = new ProtocolCallbackDelegate(rep_ShareGame)), parameters);
    }
    public static bool rep_ShareGame(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
    	NotifyMgr.Broadcast<int>("Server_ShareGame", error_code);
    	ProtocolManager.RemoveProtocolBlock();
    	return error_code == 0;
    }
    
    static ProtocolCallbackDelegate activityExcuteCallback=null;
    public static void ActivityExcute(int activity_id)
    {
	    Dictionary<string, string> parameters = new Dictionary<string, string>();
	    parameters["activity_id"] = activity_id.ToString();
        ProtocolManager.AddProtocolBlock();
    	HttpManager.Instance.SendPostRequest("ActivityExcute", activityExcuteCallback ?? (activityExcuteCallback = new ProtocolCallbackDelegate(rep_ActivityExcute)), parameters);
    }
    /// <summary>
    /// Follows the same steps as rep_CompleteTask, broadcasting "Server_ActivityExcute" with the
    /// name spelled as registered in ActivityExcute.
    /// </summary>
    public static bool rep_ActivityExcute(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
    {
        if (error_code == 0)
            error_code = DataManager.parseServerData(data, procotol_name, parameters);
    	NotifyMgr.Broadcast<int>("Server_ActivityExcute", error_code);
    	ProtocolManager.RemoveProtocolBlock();
    	return error_code == 0;
    }
    
}
