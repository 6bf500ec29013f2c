/*
 * Wraps each server call of a game client as a pair of static methods: a sender that packs its
 * arguments into a string dictionary under fixed keys, and a rep_ handler that is passed to
 * HttpManager.Instance.SendPostRequest as the reply callback. Every sender adds a BT_NET protocol
 * block before posting, and the matching handler removes that block after broadcasting, so the
 * block opened by a send is closed when its reply is handled. A handler passes a reply with code 0
 * to DataManager.parseServerData, and that call's result replaces the code. The handler then
 * broadcasts "Server_" plus the protocol name with the final code. The class holds no fields; all
 * shared state sits in ProtocolManager, HttpManager and DataManager.
 */
using UnityEngine;
using System.Collections.Generic;

//handler
public class Protocol_utility  {

	//协议	//邮件
	public static void GetAllEmail ( int start , int count) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// Every value travels as a string, so start goes out as its decimal text; for example, 20
		// becomes "20".
		p["start"] = start.ToString();

		// Each key is distinct, so each assignment adds an entry. Reusing a key through the
		// indexer would silently overwrite the earlier value rather than throw.
		p["count"] = count.ToString();

		// The block is added before the post so that it is already counted by the time
		// rep_GetAllEmail removes it. Posting first could let a fast reply remove a block that had
		// not yet been added.
		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		// The protocol name passed here reappears in the handler's broadcast with a Server_
		// prefix, so renaming one means renaming both.
		HttpManager.Instance.SendPostRequest("GetAllEmail", rep_GetAllEmail, p );	
	}
	/// <summary>
	/// Its signature must keep the shape SendPostRequest accepts as a callback, because every rep_
	/// method in this class is passed there in the same way.
	/// </summary>
	public static bool rep_GetAllEmail( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				// A nonzero incoming code skips parsing, so an error reply never reaches
				// DataManager. For example, code 3 in gives a broadcast of 3 and a return of
				// false.
				if(error_code==0){
			// The parse result overwrites the code, so a reply that arrived with 0 can still fail
			// here. If parseServerData returns 5, listeners see 5 and the method returns false.
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		// Listeners get the final code, not the raw one, and they run while the BT_NET block is
		// still held, because removal comes after this line.
		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_GetAllEmail",error_code);

			
		// Removal runs on both the success path and the error path, which balances the single add
		// in GetAllEmail.
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		// This is true only when the incoming code and, where parsing ran, its result were both 0.
		return error_code == 0;
	}
	/// <summary>
	/// Sends a single id; mail_id goes out as its decimal text under the key mail_id.
	/// </summary>
	public static void OpenEmail ( int mail_id) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		p["mail_id"] = mail_id.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		// "OpenEmail" here and "Server_OpenEmail" in the handler must stay in step, or listeners
		// will wait on an event that never fires.
		HttpManager.Instance.SendPostRequest("OpenEmail", rep_OpenEmail, p );	
	}
	public static bool rep_OpenEmail( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				// This is the same gate as every handler in this class: parsing only follows a
				// zero code.
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		// Subscribers to Server_OpenEmail learn the outcome only from the code; the parsed data
		// itself is handled inside DataManager.
		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_OpenEmail",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	//排行榜
	public static void GetTopLeaderBoard ( int leaderboard_type , int start , int count) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// leaderboard_type goes out as a number under the same key that GetMyLeaderBoard uses, so
		// both calls name a board the same way.
		p["leaderboard_type"] = leaderboard_type.ToString();

		p["start"] = start.ToString();

		// Like GetAllEmail, this request carries a start and count pair alongside its own key.
		p["count"] = count.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("GetTopLeaderBoard", rep_GetTopLeaderBoard, p );	
	}
	public static bool rep_GetTopLeaderBoard( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_GetTopLeaderBoard",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	/// <summary>
	/// Sends only the board type, with no start or count fields.
	/// </summary>
	public static void GetMyLeaderBoard ( int leaderboard_type) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		p["leaderboard_type"] = leaderboard_type.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("GetMyLeaderBoard", rep_GetMyLeaderBoard, p );	
	}
	public static bool rep_GetMyLeaderBoard( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		// The event name differs from Server_GetTopLeaderBoard, so listeners can tell the two
		// leaderboard replies apart.
		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_GetMyLeaderBoard",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	//市场
	public static void MarketRefresh ( int use_gold) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// use_gold is an int, not a bool, so it is sent as its decimal text; for example, 1
		// becomes "1".
		p["use_gold"] = use_gold.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("MarketRefresh", rep_MarketRefresh, p );	
	}
	public static bool rep_MarketRefresh( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_MarketRefresh",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	/// <summary>
	/// The slot number is the only field sent.
	/// </summary>
	public static void MarketBuy ( int slot) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		p["slot"] = slot.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("MarketBuy", rep_MarketBuy, p );	
	}
	public static bool rep_MarketBuy( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_MarketBuy",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	/// <summary>
	/// Takes no arguments, yet it still builds a dictionary to pass along.
	/// </summary>
	public static void MarketChestOpen () 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// The dictionary stays empty rather than null, so the post carries no fields but
		// SendPostRequest still receives a collection.
		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("MarketChestOpen", rep_MarketChestOpen, p );	
	}
	public static bool rep_MarketChestOpen( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_MarketChestOpen",error_code);

			
		// Even with no request fields, the reply still releases the block added in
		// MarketChestOpen.
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	//商城
	public static void ShopBuyIAP ( int iap_id , string product_id , string recipe) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// iap_id is the only numeric field here; the other two are strings.
		p["iap_id"] = iap_id.ToString();

		// Calling ToString on a string returns the same text. A null product_id throws
		// NullReferenceException at this point, before the block is added, so no block is left
		// open.
		p["product_id"] = product_id.ToString();

		// The same null rule holds for recipe: the throw happens before AddProtocolBlock, so the
		// block count is untouched.
		p["recipe"] = recipe.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("ShopBuyIAP", rep_ShopBuyIAP, p );	
	}
	public static bool rep_ShopBuyIAP( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_ShopBuyIAP",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void ShopGoldExchange ( int times , int use_diamond) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// times and use_diamond are sent as two separate fields, each as decimal text.
		p["times"] = times.ToString();

		p["use_diamond"] = use_diamond.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("ShopGoldExchange", rep_ShopGoldExchange, p );	
	}
	public static bool rep_ShopGoldExchange( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_ShopGoldExchange",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void ShopBuyDress ( int spread_shop_id) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// spread_shop_id is the only field sent, with the key matching the parameter name.
		p["spread_shop_id"] = spread_shop_id.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("ShopBuyDress", rep_ShopBuyDress, p );	
	}
	public static bool rep_ShopBuyDress( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_ShopBuyDress",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void ShopOpenChest ( int chest_module) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// chest_module is sent as a number under its own key.
		p["chest_module"] = chest_module.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("ShopOpenChest", rep_ShopOpenChest, p );	
	}
	public static bool rep_ShopOpenChest( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_ShopOpenChest",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void ShopVIPExpire () 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// As with MarketChestOpen, an empty dictionary is posted.
		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("ShopVIPExpire", rep_ShopVIPExpire, p );	
	}
	public static bool rep_ShopVIPExpire( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_ShopVIPExpire",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	//好友
	public static void FriendApply ( int target_id) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// target_id is the only field, as decimal text.
		p["target_id"] = target_id.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("FriendApply", rep_FriendApply, p );	
	}
	public static bool rep_FriendApply( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_FriendApply",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void FriendAccept ( int friends_info_id , int agree) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		p["friends_info_id"] = friends_info_id.ToString();

		// agree is an int, not a bool, so it is sent as its decimal text; for example, 0 becomes
		// "0".
		p["agree"] = agree.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("FriendAccept", rep_FriendAccept, p );	
	}
	public static bool rep_FriendAccept( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_FriendAccept",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void FriendGetApplyList () 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// Takes no arguments; only the protocol name identifies what is requested.
		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("FriendGetApplyList", rep_FriendGetApplyList, p );	
	}
	public static bool rep_FriendGetApplyList( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_FriendGetApplyList",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void FriendSearch ( string search_info , int start , int count) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// A null search_info throws here, before the block is added, so a failed call leaves no
		// block open.
		p["search_info"] = search_info.ToString();

		p["start"] = start.ToString();

		// start and count use the same keys as in GetAllEmail and GetTopLeaderBoard.
		p["count"] = count.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("FriendSearch", rep_FriendSearch, p );	
	}
	public static bool rep_FriendSearch( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_FriendSearch",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void FriendGetMyFriends () 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// Posts an empty dictionary, like the other parameterless calls.
		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("FriendGetMyFriends", rep_FriendGetMyFriends, p );	
	}
	public static bool rep_FriendGetMyFriends( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_FriendGetMyFriends",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void FriendSendGift ( int friend_id , int gift_type) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// FriendSendGift and FriendReceiveGift send the same two keys, so only the protocol name
		// tells the server which action is meant.
		p["friend_id"] = friend_id.ToString();

		p["gift_type"] = gift_type.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("FriendSendGift", rep_FriendSendGift, p );	
	}
	public static bool rep_FriendSendGift( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_FriendSendGift",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void FriendReceiveGift ( int friend_id , int gift_type) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		p["friend_id"] = friend_id.ToString();

		// gift_type is sent as decimal text, exactly as in FriendSendGift.
		p["gift_type"] = gift_type.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("FriendReceiveGift", rep_FriendReceiveGift, p );	
	}
	public static bool rep_FriendReceiveGift( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_FriendReceiveGift",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void FriendGetPetsInfo ( int friend_id) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// FriendReceiveBuff also sends friend_id on its own, but under a different protocol name.
		p["friend_id"] = friend_id.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("FriendGetPetsInfo", rep_FriendGetPetsInfo, p );	
	}
	public static bool rep_FriendGetPetsInfo( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_FriendGetPetsInfo",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void FriendPetToSlot ( int pet_uid) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// pet_uid is the only field, as decimal text.
		p["pet_uid"] = pet_uid.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("FriendPetToSlot", rep_FriendPetToSlot, p );	
	}
	public static bool rep_FriendPetToSlot( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_FriendPetToSlot",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void FriendDelete ( string friend_ids) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// friend_ids is one string passed through unchanged; any list format inside it is the
		// caller's to build.
		p["friend_ids"] = friend_ids.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("FriendDelete", rep_FriendDelete, p );	
	}
	public static bool rep_FriendDelete( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_FriendDelete",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void FriendReceiveAssistIncome ( int friends_help_info_id) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// The key friends_help_info_id is used only by this request.
		p["friends_help_info_id"] = friends_help_info_id.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("FriendReceiveAssistIncome", rep_FriendReceiveAssistIncome, p );	
	}
	public static bool rep_FriendReceiveAssistIncome( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_FriendReceiveAssistIncome",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void FriendReceiveBuff ( int friend_id) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// This is the same single friend_id field used by FriendGetPetsInfo.
		p["friend_id"] = friend_id.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("FriendReceiveBuff", rep_FriendReceiveBuff, p );	
	}
	public static bool rep_FriendReceiveBuff( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_FriendReceiveBuff",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void BlockCharacter ( int character_id) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// character_id is the only field, as decimal text.
		p["character_id"] = character_id.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("BlockCharacter", rep_BlockCharacter, p );	
	}
	public static bool rep_BlockCharacter( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_BlockCharacter",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	//竞技场
	public static void ArenaGetMatch () 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// No fields are sent; the handler still runs the parse and broadcast steps as usual.
		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("ArenaGetMatch", rep_ArenaGetMatch, p );	
	}
	public static bool rep_ArenaGetMatch( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_ArenaGetMatch",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void ArenaBuyRuneReel ( int ladder_shop_id) 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// ladder_shop_id is the only field, as decimal text.
		p["ladder_shop_id"] = ladder_shop_id.ToString();

		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("ArenaBuyRuneReel", rep_ArenaBuyRuneReel, p );	
	}
	public static bool rep_ArenaBuyRuneReel( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_ArenaBuyRuneReel",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	//聊天
	public static void GetChatRoomsInfo () 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// Posts an empty dictionary; only the name GetChatRoomsInfo selects the call.
		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("GetChatRoomsInfo", rep_GetChatRoomsInfo, p );	
	}
	public static bool rep_GetChatRoomsInfo( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_GetChatRoomsInfo",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		return error_code == 0;
	}
	public static void GetOfflineMessage () 
	{
		//构造
		Dictionary<string, string> p = new Dictionary<string, string>();
		// Posts an empty dictionary, like GetChatRoomsInfo.
		ProtocolManager.AddProtocolBlock((int)BLOCK_TYPE.BT_NET);

		HttpManager.Instance.SendPostRequest("GetOfflineMessage", rep_GetOfflineMessage, p );	
	}
	public static bool rep_GetOfflineMessage( string data  , int error_code  ,string procotol_name , Dictionary<string, string> parameters)
	{
				if(error_code==0){
			error_code = DataManager.parseServerData(data,procotol_name,parameters );
		}

		// As in every handler, the broadcast comes before RemoveProtocolBlock, so listeners run
		// while the block is still held.
		WelriLix.Util.Notify.NotifyMgr.Broadcast("Server_GetOfflineMessage",error_code);

			
		ProtocolManager.RemoveProtocolBlock((int)BLOCK_TYPE.BT_NET);
		
		// Returns false for any nonzero code, whether it came with the reply or from
		// parseServerData.
		return error_code == 0;
	}
}
