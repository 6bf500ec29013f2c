/*
 * Sends a fixed set of GM commands to the server as HTTP POST requests and turns each reply into a
 * notification for the rest of the client. Every public sender packs its arguments into a string
 * dictionary, raises the ProtocolManager block count by one, and hands the request to HttpManager
 * with its matching rep_ method as the callback. Each rep_ method parses a reply that arrived with
 * code 0 through DataManager.parseServerData, broadcasts the final error code under "Server_" plus
 * the command name, and then lowers the block count by one. The only state held here is the cached
 * callback delegates. The block count lives in ProtocolManager and returns to its earlier value
 * only when each sent request's callback runs once.
 */
using System.Collections.Generic;
using WelriLix.Util.Notify;

/// <summary>
/// All members are static and come in sender/callback pairs. The command string given to
/// SendPostRequest and the broadcast key in the matching rep_ method are written separately, so
/// renaming a command means changing both strings together.
/// </summary>
public class Protocol_gm
{

	/// <summary>
	/// Each field caches the delegate for one rep_ callback. It starts null and is filled by the ??
	/// assignment on the first send, so later sends pass the same delegate instance rather than
	/// converting the method group again.
	/// </summary>
	private static ProtocolCallbackDelegate _delegate_GMJumpStage;
	private static ProtocolCallbackDelegate _delegate_GMSetStageProgress;
	private static ProtocolCallbackDelegate _delegate_GMSetLevel;
	private static ProtocolCallbackDelegate _delegate_GMSetReborn;
	private static ProtocolCallbackDelegate _delegate_GMAddItem;
	private static ProtocolCallbackDelegate _delegate_GMResetCount;
	private static ProtocolCallbackDelegate _delegate_GMGetOfflineAward;
	private static ProtocolCallbackDelegate _delegate_GMSaveProfile;
	private static ProtocolCallbackDelegate _delegate_GMTimeForward;
	private static ProtocolCallbackDelegate _delegate_GMFinishAdventure;
	private static ProtocolCallbackDelegate _delegate_GMSaveAutomationLog;
	private static ProtocolCallbackDelegate _delegate_GMSetEquipSlotLevel;
	private static ProtocolCallbackDelegate _delegate_GMAskFriendRequest;
	private static ProtocolCallbackDelegate _delegate_GMAskFriendSendGift;
	private static ProtocolCallbackDelegate _delegate_GMAskGuildApplication;
	private static ProtocolCallbackDelegate _delegate_GMAskGuildPetRequest;
	private static ProtocolCallbackDelegate _delegate_GMAskGuildPetDonate;
	private static ProtocolCallbackDelegate _delegate_GMAskGuildTrainingAward;
	private static ProtocolCallbackDelegate _delegate_GMGuildStageProgressAdd;
	private static ProtocolCallbackDelegate _delegate_GMAskGuildLeaderSleep;
	private static ProtocolCallbackDelegate _delegate_GMLadderGoNext;
	private static ProtocolCallbackDelegate _delegate_GMSetBuff;
	private static ProtocolCallbackDelegate _delegate_GMParseSaveLog;
	private static ProtocolCallbackDelegate _delegate_GMPetUpgrade;
	private static ProtocolCallbackDelegate _delegate_GMChooseArenaOpponent;
	private static ProtocolCallbackDelegate _delegate_GMHackLogin;
	private static ProtocolCallbackDelegate _delegate_GMCloneCharacter;
	private static ProtocolCallbackDelegate _delegate_GMTaskClear;
	/// <summary>
	/// Adding a command means adding a field like this one, a sender that fills it, and a rep_
	/// method with its own "Server_" key.
	/// </summary>
	private static ProtocolCallbackDelegate _delegate_GMRecordCharacter;

	/* GM FUNCTIONS */
	public static void GMJumpStage(int stage){

		// A fresh dictionary is built on every call, so repeated sends never share or overwrite
		// each other's parameters.
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		// The integer is converted to decimal text. GMJumpStage(12) stores "12" under stage, and
		// -3 is stored as "-3", because nothing here checks the range.
		parameters["stage"] = stage.ToString();

		// The block is raised before the request is handed off, so it already counts this request
		// when the callback runs. Only rep_GMJumpStage lowers it again, and if that callback never
		// runs, nothing in this class brings the count back down.
		ProtocolManager.AddProtocolBlock(1);
		// The ?? expression returns the cached delegate, or on the first call stores
		// rep_GMJumpStage in the field and returns it. The command name, callback, parameters and
		// a trailing 0 then go to the HttpManager singleton.
		HttpManager.Instance.SendPostRequest("GMJumpStage", _delegate_GMJumpStage ?? (_delegate_GMJumpStage = rep_GMJumpStage), parameters,0);

	}


	/// <summary>
	/// Callback for GMJumpStage. The incoming error_code comes from HttpManager, and a nonzero
	/// value skips parsing, so an incoming 5 is broadcast as 5 and the method returns false.
	/// </summary>
	public static bool rep_GMJumpStage (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		// Only an incoming 0 lets the body be parsed. parseServerData's return value then replaces
		// error_code, so a reply that parses to 3 is reported as 3 even though the request came
		// back with 0.
		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		// The final code is broadcast as an int on both success and failure, so each run of this
		// callback produces one broadcast.
		NotifyMgr.Broadcast<int>("Server_GMJumpStage", error_code);

		// The block is released only after the Broadcast call returns, so the count raised in
		// GMJumpStage still includes this request while Broadcast runs.
		ProtocolManager.RemoveProtocolBlock(1);

		// Returns true only when both the incoming code and the parsed code are 0.
		return error_code == 0;
	}

	/// <summary>
	/// Same shape as GMJumpStage and even uses the same key, stage. The two differ only in the
	/// command name given to HttpManager and in the callback that answers.
	/// </summary>
	public static void GMSetStageProgress(int stage){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["stage"] = stage.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMSetStageProgress", _delegate_GMSetStageProgress ?? (_delegate_GMSetStageProgress = rep_GMSetStageProgress), parameters,0);

	}


	/// <summary>
	/// Mirrors rep_GMJumpStage but broadcasts under Server_GMSetStageProgress, so code waiting on
	/// this command needs that key, not the jump key.
	/// </summary>
	public static bool rep_GMSetStageProgress (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMSetStageProgress", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// The level is stored as text with no bounds check: GMSetLevel(80) stores "80" under level.
	/// </summary>
	public static void GMSetLevel(int level){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["level"] = level.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMSetLevel", _delegate_GMSetLevel ?? (_delegate_GMSetLevel = rep_GMSetLevel), parameters,0);

	}


	public static bool rep_GMSetLevel (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		// The body, the protocol name and the parameters given to this callback are all forwarded
		// unchanged to parseServerData.
		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMSetLevel", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// The method returns void, so callers learn the outcome only through the Server_GMSetReborn
	/// broadcast from rep_GMSetReborn.
	/// </summary>
	public static void GMSetReborn(int reborn){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["reborn"] = reborn.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMSetReborn", _delegate_GMSetReborn ?? (_delegate_GMSetReborn = rep_GMSetReborn), parameters,0);

	}


	public static bool rep_GMSetReborn (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMSetReborn", error_code);

		// Removing exactly 1 matches the AddProtocolBlock(1) in GMSetReborn. Changing one amount
		// without the other would shift the count by the difference on every round trip.
		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// Two distinct keys, so the indexer never overwrites: GMAddItem(1001, 5) builds {id="1001",
	/// num="5"}.
	/// </summary>
	public static void GMAddItem(int id,int num){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["id"] = id.ToString();
		parameters["num"] = num.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMAddItem", _delegate_GMAddItem ?? (_delegate_GMAddItem = rep_GMAddItem), parameters,0);

	}


	public static bool rep_GMAddItem (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		// An incoming 0 with a body that parses to 0 gives true. A nonzero code at either step
		// gives false, and that nonzero code is what gets broadcast.
		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMAddItem", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// The type is only converted to text; this method gives no meaning to any particular number.
	/// </summary>
	public static void GMResetCount(int type){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["type"] = type.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMResetCount", _delegate_GMResetCount ?? (_delegate_GMResetCount = rep_GMResetCount), parameters,0);

	}


	public static bool rep_GMResetCount (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMResetCount", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// The time is stored as given with no unit conversion: GMGetOfflineAward(3600) stores "3600"
	/// under time.
	/// </summary>
	public static void GMGetOfflineAward(int time){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["time"] = time.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMGetOfflineAward", _delegate_GMGetOfflineAward ?? (_delegate_GMGetOfflineAward = rep_GMGetOfflineAward), parameters,0);

	}


	public static bool rep_GMGetOfflineAward (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMGetOfflineAward", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// ToString on a string returns the same string. A null memo throws NullReferenceException
	/// here, before the block is raised, so the count is left untouched.
	/// </summary>
	public static void GMSaveProfile(int arg,string memo){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["arg"] = arg.ToString();
		parameters["memo"] = memo.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMSaveProfile", _delegate_GMSaveProfile ?? (_delegate_GMSaveProfile = rep_GMSaveProfile), parameters,0);

	}


	public static bool rep_GMSaveProfile (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMSaveProfile", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// GMTimeForward(60, 1) builds {time="60", reset="1"}. The reset value is not limited to 0 or 1
	/// here.
	/// </summary>
	public static void GMTimeForward(int time,int reset){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["time"] = time.ToString();
		parameters["reset"] = reset.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMTimeForward", _delegate_GMTimeForward ?? (_delegate_GMTimeForward = rep_GMTimeForward), parameters,0);

	}


	public static bool rep_GMTimeForward (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMTimeForward", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// The get_award flag is an int rather than a bool, so a value of 1 is stored as "1" and any
	/// other integer passes through too.
	/// </summary>
	public static void GMFinishAdventure(int get_award){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["get_award"] = get_award.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMFinishAdventure", _delegate_GMFinishAdventure ?? (_delegate_GMFinishAdventure = rep_GMFinishAdventure), parameters,0);

	}


	public static bool rep_GMFinishAdventure (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMFinishAdventure", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// All three arguments are strings. A null in any of them throws NullReferenceException at its
	/// ToString call, before the block or the request, while an empty string is stored as an empty
	/// value.
	/// </summary>
	public static void GMSaveAutomationLog(string content,string memo,string tag){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["content"] = content.ToString();
		parameters["memo"] = memo.ToString();
		parameters["tag"] = tag.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMSaveAutomationLog", _delegate_GMSaveAutomationLog ?? (_delegate_GMSaveAutomationLog = rep_GMSaveAutomationLog), parameters,0);

	}


	public static bool rep_GMSaveAutomationLog (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMSaveAutomationLog", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// All three arguments are ints, so a swapped argument still compiles. GMSetEquipSlotLevel(10,
	/// 2, 4) builds level="10", grade="2", part="4".
	/// </summary>
	public static void GMSetEquipSlotLevel(int level,int grade,int part){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["level"] = level.ToString();
		parameters["grade"] = grade.ToString();
		parameters["part"] = part.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMSetEquipSlotLevel", _delegate_GMSetEquipSlotLevel ?? (_delegate_GMSetEquipSlotLevel = rep_GMSetEquipSlotLevel), parameters,0);

	}


	public static bool rep_GMSetEquipSlotLevel (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMSetEquipSlotLevel", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// With no arguments the dictionary stays empty, but it is still created and passed, so
	/// SendPostRequest never receives null parameters from this method.
	/// </summary>
	public static void GMAskFriendRequest(){

		Dictionary<string, string> parameters = new Dictionary<string, string>();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMAskFriendRequest", _delegate_GMAskFriendRequest ?? (_delegate_GMAskFriendRequest = rep_GMAskFriendRequest), parameters,0);

	}


	public static bool rep_GMAskFriendRequest (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMAskFriendRequest", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// The gift type goes out as text: GMAskFriendSendGift(2) stores "2" under gift_type.
	/// </summary>
	public static void GMAskFriendSendGift(int gift_type){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["gift_type"] = gift_type.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMAskFriendSendGift", _delegate_GMAskFriendSendGift ?? (_delegate_GMAskFriendSendGift = rep_GMAskFriendSendGift), parameters,0);

	}


	public static bool rep_GMAskFriendSendGift (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMAskFriendSendGift", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// The num value is not checked for zero or negatives before it is stored.
	/// </summary>
	public static void GMAskGuildApplication(int num){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["num"] = num.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMAskGuildApplication", _delegate_GMAskGuildApplication ?? (_delegate_GMAskGuildApplication = rep_GMAskGuildApplication), parameters,0);

	}


	public static bool rep_GMAskGuildApplication (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMAskGuildApplication", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// A single id under pet_piece_id; the reply is handled by rep_GMAskGuildPetRequest.
	/// </summary>
	public static void GMAskGuildPetRequest(int pet_piece_id){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["pet_piece_id"] = pet_piece_id.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMAskGuildPetRequest", _delegate_GMAskGuildPetRequest ?? (_delegate_GMAskGuildPetRequest = rep_GMAskGuildPetRequest), parameters,0);

	}


	public static bool rep_GMAskGuildPetRequest (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMAskGuildPetRequest", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// GMAskGuildPetDonate(7, 3) builds {request_id="7", num="3"}.
	/// </summary>
	public static void GMAskGuildPetDonate(int request_id,int num){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["request_id"] = request_id.ToString();
		parameters["num"] = num.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMAskGuildPetDonate", _delegate_GMAskGuildPetDonate ?? (_delegate_GMAskGuildPetDonate = rep_GMAskGuildPetDonate), parameters,0);

	}


	public static bool rep_GMAskGuildPetDonate (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMAskGuildPetDonate", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// The key id is also used by GMAddItem, GMHackLogin, GMCloneCharacter and GMTaskClear; only
	/// the command name passed alongside tells these requests apart.
	/// </summary>
	public static void GMAskGuildTrainingAward(int id){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["id"] = id.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMAskGuildTrainingAward", _delegate_GMAskGuildTrainingAward ?? (_delegate_GMAskGuildTrainingAward = rep_GMAskGuildTrainingAward), parameters,0);

	}


	public static bool rep_GMAskGuildTrainingAward (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMAskGuildTrainingAward", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// GMGuildStageProgressAdd(5, 20) builds {stage="5", progress="20"}. The progress value is
	/// passed as given, with no check on its sign.
	/// </summary>
	public static void GMGuildStageProgressAdd(int stage,int progress){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["stage"] = stage.ToString();
		parameters["progress"] = progress.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMGuildStageProgressAdd", _delegate_GMGuildStageProgressAdd ?? (_delegate_GMGuildStageProgressAdd = rep_GMGuildStageProgressAdd), parameters,0);

	}


	public static bool rep_GMGuildStageProgressAdd (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMGuildStageProgressAdd", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// Takes no arguments, like GMAskFriendRequest, but still goes through the same raise, send,
	/// broadcast and release cycle.
	/// </summary>
	public static void GMAskGuildLeaderSleep(){

		Dictionary<string, string> parameters = new Dictionary<string, string>();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMAskGuildLeaderSleep", _delegate_GMAskGuildLeaderSleep ?? (_delegate_GMAskGuildLeaderSleep = rep_GMAskGuildLeaderSleep), parameters,0);

	}


	public static bool rep_GMAskGuildLeaderSleep (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMAskGuildLeaderSleep", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// Each call raises the block by one, so two quick calls raise it by two, and both callbacks
	/// must run to bring it back.
	/// </summary>
	public static void GMLadderGoNext(){

		Dictionary<string, string> parameters = new Dictionary<string, string>();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMLadderGoNext", _delegate_GMLadderGoNext ?? (_delegate_GMLadderGoNext = rep_GMLadderGoNext), parameters,0);

	}


	public static bool rep_GMLadderGoNext (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMLadderGoNext", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// The buff id is stored as text under buff_id.
	/// </summary>
	public static void GMSetBuff(int buff_id){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["buff_id"] = buff_id.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMSetBuff", _delegate_GMSetBuff ?? (_delegate_GMSetBuff = rep_GMSetBuff), parameters,0);

	}


	public static bool rep_GMSetBuff (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMSetBuff", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// The log_id_arr value is one string, stored as is. No splitting or joining happens here, so
	/// any list format inside it is up to the caller.
	/// </summary>
	public static void GMParseSaveLog(string log_id_arr){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["log_id_arr"] = log_id_arr.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMParseSaveLog", _delegate_GMParseSaveLog ?? (_delegate_GMParseSaveLog = rep_GMParseSaveLog), parameters,0);

	}


	public static bool rep_GMParseSaveLog (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMParseSaveLog", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// GMPetUpgrade(12, 50, 3) builds {pet_id="12", level="50", star="3"}.
	/// </summary>
	public static void GMPetUpgrade(int pet_id,int level,int star){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["pet_id"] = pet_id.ToString();
		parameters["level"] = level.ToString();
		parameters["star"] = star.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMPetUpgrade", _delegate_GMPetUpgrade ?? (_delegate_GMPetUpgrade = rep_GMPetUpgrade), parameters,0);

	}


	public static bool rep_GMPetUpgrade (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMPetUpgrade", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// The adjust_bp value may be negative: -100 is stored as "-100".
	/// </summary>
	public static void GMChooseArenaOpponent(int id,int index,int adjust_bp){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["id"] = id.ToString();
		parameters["index"] = index.ToString();
		parameters["adjust_bp"] = adjust_bp.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMChooseArenaOpponent", _delegate_GMChooseArenaOpponent ?? (_delegate_GMChooseArenaOpponent = rep_GMChooseArenaOpponent), parameters,0);

	}


	public static bool rep_GMChooseArenaOpponent (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMChooseArenaOpponent", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// Same single-id shape as GMCloneCharacter and GMTaskClear; the reply comes back through
	/// rep_GMHackLogin.
	/// </summary>
	public static void GMHackLogin(int id){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["id"] = id.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMHackLogin", _delegate_GMHackLogin ?? (_delegate_GMHackLogin = rep_GMHackLogin), parameters,0);

	}


	public static bool rep_GMHackLogin (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMHackLogin", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// The id is stored as text, for example GMCloneCharacter(42) stores "42".
	/// </summary>
	public static void GMCloneCharacter(int id){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["id"] = id.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMCloneCharacter", _delegate_GMCloneCharacter ?? (_delegate_GMCloneCharacter = rep_GMCloneCharacter), parameters,0);

	}


	public static bool rep_GMCloneCharacter (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMCloneCharacter", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// Sends only the id; the result reaches listeners through Server_GMTaskClear.
	/// </summary>
	public static void GMTaskClear(int id){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["id"] = id.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMTaskClear", _delegate_GMTaskClear ?? (_delegate_GMTaskClear = rep_GMTaskClear), parameters,0);

	}


	public static bool rep_GMTaskClear (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMTaskClear", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		return error_code == 0;
	}

	/// <summary>
	/// Uses the key type, the same key as GMResetCount, so only the command name distinguishes the
	/// two requests.
	/// </summary>
	public static void GMRecordCharacter(int type){

		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters["type"] = type.ToString();

		ProtocolManager.AddProtocolBlock(1);
		HttpManager.Instance.SendPostRequest("GMRecordCharacter", _delegate_GMRecordCharacter ?? (_delegate_GMRecordCharacter = rep_GMRecordCharacter), parameters,0);

	}


	public static bool rep_GMRecordCharacter (string data, int error_code, string procotol_name, Dictionary<string, string> parameters)
	{

		if(error_code == 0)
			error_code = DataManager.parseServerData(data, procotol_name, parameters);

		NotifyMgr.Broadcast<int>("Server_GMRecordCharacter", error_code);

		ProtocolManager.RemoveProtocolBlock(1);

		// As in every callback here, by the time this value is returned the broadcast has already
		// been sent and the block released.
		return error_code == 0;
	}



}
