 /*
  * Responds to the "Storage_my_server_notify_info_arr" notification by walking the stored server
  * notices and acting on each according to its notify_enum code. Depending on the code, it shows a
  * dialog, reloads prototype data, runs an automation command, or broadcasts a parsed command
  * through NotifyMgr. The list is cleared after every pass, so each notice is handled once. The
  * register and unregister methods attach the handler through cached static delegates.
  */
 using UnityEngine;
	using System;
using System.Collections.Generic;
using WelriLix;
using WelriLix.Module.UI;
using WelriLix.Util.Notify;
public class ServerNofityManager : MonoBehaviour{
	static Action _server_notify;
	static Action _server_notify_clear;
	static Action<UIEnum_CheckDlgBtnType> _btnClickCallback;
	static void onServerNotify(){
		// A code-1 notice breaks out of the loop, so later entries in this pass are not acted on
		// but are still cleared below.
		foreach(server_notify_info info in DataStorage.Instance.my_server_notify_info_arr){
			if(info.notify_enum == 1){
				UIHub.instance.LoadCheckDialog_Notify(@info.content,new Dictionary<UIEnum_CheckDlgBtnType,
				                                      string>(){{UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)}},
				                                      (btn)=>{
					if(btn == UIEnum_CheckDlgBtnType.Confirm){
						// The dialog offers only Confirm, which leaves the current game state for
						// the Lobby.
						GameEntry.instance.ExitGameState(GameState.Lobby);
					}
				});
				break;
			}
			else if(info.notify_enum == 2){
				DataManager.initPrototype(false);
			}
			else if(info.notify_enum == 4){
				AutomationCommandProtocol.ExcuteProtocolString(@info.content);
			}
			else if(info.notify_enum == 5){
				string protocol = AutomationCommandHelper.parseCommandBody(@info.content);
				List<string> argList = AutomationCommandHelper.parseCommandArgs(@info.content);
				// The argument count picks the Broadcast overload; with three or more arguments
				// nothing is broadcast.
				if (argList.Count == 0) {
					NotifyMgr.Broadcast(protocol);
				}
				if (argList.Count == 1) {
					NotifyMgr.Broadcast(protocol, argList[0]);
				}
				if(argList.Count == 2){
					int notify_type;
					// If the second argument is not a number, TryParse fails and notify_type stays
					// 0.
					int.TryParse(argList[1], out notify_type);
					NotifyMgr.Broadcast(protocol, argList[0], notify_type);
				}
			}
			else if(info.notify_enum == 3){
				UIHub.instance.LoadCheckDialog_Notify(@info.content,new Dictionary<UIEnum_CheckDlgBtnType,
				                                      string>(){{UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)}}, null);
			}
		}
		DataStorage.Instance.my_server_notify_info_arr.Clear();
	}

	public static void RegisterServerEvents(){//注册message发布事件
		string notify = "Storage_my_server_notify_info_arr";
		// The null check stops the cached delegate from gaining onServerNotify again on repeated
		// registrations.
		if(_server_notify == null)
		{
			_server_notify += onServerNotify;
		}
		NotifyMgr.AddListener(notify, _server_notify);
	}

	public static void UnRegisterServerEvents(){//销毁message发布事件
		string notify = "Storage_my_server_notify_info_arr";
		if(_server_notify_clear == null)
		{
			_server_notify_clear += onServerNotify;
		}
		NotifyMgr.RemoveListener(notify, _server_notify_clear);
	}
}
