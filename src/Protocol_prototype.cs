/*
 * Requests the prototype configuration and storage data over HTTP POST and broadcasts each
 * outcome, using the same send, block and handle pattern as the login protocol. Each sender adds a
 * protocol block and each rep_ handler removes it, using the same block kind.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Util.Notify;

public class Protocol_prototype
{
	public Protocol_prototype()
	{
	}

	public static void GetPrototypeConfig()
	{
		// Sent with an empty dictionary, since this request has no arguments.
		Dictionary<string, string> parameters = new Dictionary<string, string>();

		//添加协议阻塞
		ProtocolManager.AddProtocolBlock(ClientDefine.Block.Block);
		HttpManager.Instance.SendPostRequest("GetPrototypeConfig", rep_GetPrototypeConfig, parameters);
	}
	
	public static bool rep_GetPrototypeConfig(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{
		if(error_code == 0)
		{
			error_code = DataManager.parseServerData(data, procotol_name, parameters);
		}
		NotifyMgr.Broadcast("Server_GetPrototypeConfig", error_code);
		ProtocolManager.RemoveProtocolBlock(ClientDefine.Block.Block);
		return error_code == 0;
	}

	/// <summary>
	/// Uses ClientDefine.Block.Unblock rather than Block when adding its protocol block; a null
	/// filter throws at ToString before anything is sent.
	/// </summary>
	public static void GetPrototypeStorage(string filter)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["filter"] = filter.ToString();

		//添加协议阻塞
		ProtocolManager.AddProtocolBlock(ClientDefine.Block.Unblock);
		HttpManager.Instance.SendPostRequest("GetPrototypeStorage", rep_GetPrototypeStorage, parameters);
	}
	
	public static bool rep_GetPrototypeStorage(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{
		if(error_code == 0)
		{
			error_code = DataManager.parseServerData(data, procotol_name, parameters);
		}
		NotifyMgr.Broadcast("Server_GetPrototypeStorage", error_code);
		// Removes with Unblock to match the add in GetPrototypeStorage; changing the kind in one
		// place without the other breaks the pairing.
		ProtocolManager.RemoveProtocolBlock(ClientDefine.Block.Unblock);
		return error_code == 0;
	}


}
