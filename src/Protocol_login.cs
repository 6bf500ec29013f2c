/*
 * Builds and sends the account and character requests over HTTP POST and handles their replies.
 * Each request method packs its arguments into a string dictionary, adds a Block-kind protocol
 * block, and calls SendPostRequest with a protocol name and its matching rep_ method as the
 * handler. Each rep_ method turns a zero transport code into the result of
 * DataManager.parseServerData, broadcasts "Server_" plus the protocol name with the final code,
 * then removes the block. Every add is paired with exactly one remove in the matching handler, so
 * the two must stay in step.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Util.Notify;

public class Protocol_login
{
	public Protocol_login()
	{
	}

	public static void CreateAccount(string account_name, string password, int create_type, string social_token)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		// Calling ToString on a null string argument throws NullReferenceException, so a null
		// argument fails here, before any block is added or request sent; non-null strings pass
		// through unchanged.
		parameters["account_name"] = account_name.ToString();
		parameters["password"] = password.ToString();
		// The int goes over the wire as decimal text, e.g. create_type 3 becomes "3".
		parameters["create_type"] = create_type.ToString();
		parameters["social_token"] = social_token.ToString();

		//添加协议阻塞
		ProtocolManager.AddProtocolBlock(ClientDefine.Block.Block);
		// The first argument is both the server protocol name and the tail of the broadcast event
		// name in rep_CreateAccount, so renaming it means updating both places.
		HttpManager.Instance.SendPostRequest("CreateAccount", rep_CreateAccount, parameters);
	}
	
	/// <summary>
	/// Handler for the CreateAccount reply; it has the same signature as every other rep_ method so
	/// it can be passed straight to SendPostRequest.
	/// </summary>
	public static bool rep_CreateAccount(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{
		// A nonzero code skips parsing, so the transport error is what gets broadcast and
		// returned.
		if(error_code == 0)
		{
			// The parse result replaces the code, so a reply that arrives but fails to parse still
			// counts as failure below.
			error_code = DataManager.parseServerData(data, procotol_name, parameters);
		}
		// Listeners get the final code, not a bool: 0 means success, anything else is either the
		// transport error or the parse error.
		NotifyMgr.Broadcast("Server_CreateAccount", error_code);
		// Removes the block added in CreateAccount; neither branch skips this line, so failed
		// replies release the block too.
		ProtocolManager.RemoveProtocolBlock(ClientDefine.Block.Block);
		// True only when both the transport code and the parse result were 0.
		return error_code == 0;
	}

	/// <summary>
	/// Same flow as CreateAccount, but the int goes under the key "bind_type" and the protocol name
	/// is "BindAccount".
	/// </summary>
	public static void BindAccount(string account_name, string password, int bind_type, string social_token)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["account_name"] = account_name.ToString();
		parameters["password"] = password.ToString();
		parameters["bind_type"] = bind_type.ToString();
		parameters["social_token"] = social_token.ToString();

		//添加协议阻塞
		ProtocolManager.AddProtocolBlock(ClientDefine.Block.Block);
		HttpManager.Instance.SendPostRequest("BindAccount", rep_BindAccount, parameters);
	}
	
	public static bool rep_BindAccount(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{
		if(error_code == 0)
		{
			error_code = DataManager.parseServerData(data, procotol_name, parameters);
		}
		NotifyMgr.Broadcast("Server_BindAccount", error_code);
		ProtocolManager.RemoveProtocolBlock(ClientDefine.Block.Block);
		return error_code == 0;
	}

	/// <summary>
	/// Sends only a token and a free-form info string; any structure inside info is whatever the
	/// caller put there.
	/// </summary>
	public static void EditAccount(string account_token, string info)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["account_token"] = account_token.ToString();
		parameters["info"] = info.ToString();

		//添加协议阻塞
		ProtocolManager.AddProtocolBlock(ClientDefine.Block.Block);
		HttpManager.Instance.SendPostRequest("EditAccount", rep_EditAccount, parameters);
	}
	
	public static bool rep_EditAccount(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{
		if(error_code == 0)
		{
			error_code = DataManager.parseServerData(data, procotol_name, parameters);
		}
		NotifyMgr.Broadcast("Server_EditAccount", error_code);
		ProtocolManager.RemoveProtocolBlock(ClientDefine.Block.Block);
		return error_code == 0;
	}

	/// <summary>
	/// Login takes no type or social token, only name and password, each passed through ToString as
	/// above.
	/// </summary>
	public static void LoginAccount(string account_name, string password)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["account_name"] = account_name.ToString();
		parameters["password"] = password.ToString();

		//添加协议阻塞
		ProtocolManager.AddProtocolBlock(ClientDefine.Block.Block);
		HttpManager.Instance.SendPostRequest("LoginAccount", rep_LoginAccount, parameters);
	}
	
	public static bool rep_LoginAccount(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{
		if(error_code == 0)
		{
			error_code = DataManager.parseServerData(data, procotol_name, parameters);
		}
		// Listeners on "Server_LoginAccount" get the code after parsing, so a successful login is
		// signalled by 0 here.
		NotifyMgr.Broadcast("Server_LoginAccount", error_code);
		ProtocolManager.RemoveProtocolBlock(ClientDefine.Block.Block);
		return error_code == 0;
	}

	/// <summary>
	/// Needs just the token; the reply data is handed to parseServerData under the name
	/// "GetCharacters".
	/// </summary>
	public static void GetCharacters(string account_token)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["account_token"] = account_token.ToString();

		//添加协议阻塞
		ProtocolManager.AddProtocolBlock(ClientDefine.Block.Block);
		HttpManager.Instance.SendPostRequest("GetCharacters", rep_GetCharacters, parameters);
	}
	
	public static bool rep_GetCharacters(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{
		if(error_code == 0)
		{
			error_code = DataManager.parseServerData(data, procotol_name, parameters);
		}
		NotifyMgr.Broadcast("Server_GetCharacters", error_code);
		ProtocolManager.RemoveProtocolBlock(ClientDefine.Block.Block);
		return error_code == 0;
	}

	/// <summary>
	/// career is sent as its decimal text, e.g. 2 becomes "2"; name and avatar go as given.
	/// </summary>
	public static void CreateCharacter(string account_token, string name, string avatar, int career)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["account_token"] = account_token.ToString();
		parameters["name"] = name.ToString();
		parameters["avatar"] = avatar.ToString();
		parameters["career"] = career.ToString();

		//添加协议阻塞
		ProtocolManager.AddProtocolBlock(ClientDefine.Block.Block);
		HttpManager.Instance.SendPostRequest("CreateCharacter", rep_CreateCharacter, parameters);
	}
	
	public static bool rep_CreateCharacter(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{
		if(error_code == 0)
		{
			error_code = DataManager.parseServerData(data, procotol_name, parameters);
		}
		NotifyMgr.Broadcast("Server_CreateCharacter", error_code);
		ProtocolManager.RemoveProtocolBlock(ClientDefine.Block.Block);
		return error_code == 0;
	}

	/// <summary>
	/// character_id is an int sent as decimal text under "character_id".
	/// </summary>
	public static void DeleteCharacter(string account_token, int character_id)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["account_token"] = account_token.ToString();
		parameters["character_id"] = character_id.ToString();

		//添加协议阻塞
		ProtocolManager.AddProtocolBlock(ClientDefine.Block.Block);
		HttpManager.Instance.SendPostRequest("DeleteCharacter", rep_DeleteCharacter, parameters);
	}
	
	public static bool rep_DeleteCharacter(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{
		if(error_code == 0)
		{
			error_code = DataManager.parseServerData(data, procotol_name, parameters);
		}
		NotifyMgr.Broadcast("Server_DeleteCharacter", error_code);
		ProtocolManager.RemoveProtocolBlock(ClientDefine.Block.Block);
		return error_code == 0;
	}

	/// <summary>
	/// Sends only name and avatar; no token key is added to this request.
	/// </summary>
	public static void EditCharacter(string name, string avatar)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["name"] = name.ToString();
		parameters["avatar"] = avatar.ToString();

		//添加协议阻塞
		ProtocolManager.AddProtocolBlock(ClientDefine.Block.Block);
		HttpManager.Instance.SendPostRequest("EditCharacter", rep_EditCharacter, parameters);
	}
	
	public static bool rep_EditCharacter(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{
		if(error_code == 0)
		{
			error_code = DataManager.parseServerData(data, procotol_name, parameters);
		}
		NotifyMgr.Broadcast("Server_EditCharacter", error_code);
		ProtocolManager.RemoveProtocolBlock(ClientDefine.Block.Block);
		return error_code == 0;
	}

	/// <summary>
	/// Same parameters as DeleteCharacter, but the result is broadcast as "Server_EnterCharacter".
	/// </summary>
	public static void EnterCharacter(string account_token, int character_id)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["account_token"] = account_token.ToString();
		parameters["character_id"] = character_id.ToString();

		//添加协议阻塞
		ProtocolManager.AddProtocolBlock(ClientDefine.Block.Block);
		HttpManager.Instance.SendPostRequest("EnterCharacter", rep_EnterCharacter, parameters);
	}
	
	public static bool rep_EnterCharacter(string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{
		if(error_code == 0)
		{
			error_code = DataManager.parseServerData(data, procotol_name, parameters);
		}
		NotifyMgr.Broadcast("Server_EnterCharacter", error_code);
		// Released after the broadcast, the same order as every other handler in this class.
		ProtocolManager.RemoveProtocolBlock(ClientDefine.Block.Block);
		return error_code == 0;
	}


}
