/*
 * Counts nested protocol blocks for each block type, and shows or hides the UI waiting screen only
 * on the first add and the last remove of the UI type. Overlapping requests therefore share one
 * waiting indicator. It also hands success and failure callback pairs to HttpManager. For
 * protocols whose retry type is positive, it shows a confirm dialog whose Confirm button sends the
 * request again through HttpManager. Each AddProtocolBlock needs a matching RemoveProtocolBlock of
 * the same type.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Util.Notify;
using WelriLix.Module.UI;
/// <summary>
/// Keeps together one request's protocol name, its parameters, its callback and its request count.
/// </summary>
public class requestPackage{
	public string protocol_name = string.Empty;
	public Dictionary<string, string> parameters;
	public ProtocolCallbackDelegate callback;
	public int request_count;
}
public class requestCallBack{
	public requestCallBack(CustomCallbackDelegate _successCallback, CustomCallbackDelegate _failedCallback){
		successCallback = _successCallback;
		failedCallback = _failedCallback;
	}
	public CustomCallbackDelegate successCallback;
	public CustomCallbackDelegate failedCallback;
}
public class ProtocolManager : MonoBehaviour {
	/// <summary>
	/// Holds the current nesting depth for each block type, indexed by the integer value of
	/// ENUM_PROTOCOL_BLOCK; being static, it is shared by every caller.
	/// </summary>
	private static int[] blockOverlapCount = new int[4];
	public static string baseUrl = "http://203.0.113.10:8084/";
	public static void SetHttpCallback(CustomCallbackDelegate successCallback = null, CustomCallbackDelegate failedCallback = null){
		requestCallBack callback = new requestCallBack(successCallback, failedCallback);
		HttpManager.Instance.AddCallback(callback);
	}
	
	/// <summary>
	/// Only the step from 0 to 1 acts: with two overlapping UI requests the count reaches 2, but
	/// LoadWaiting runs once.
	/// </summary>
	public static void AddProtocolBlock(int blockType = (int)ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_UI){
		blockOverlapCount[blockType]++;
		if(blockOverlapCount[blockType] == 1){
			switch ((ENUM_PROTOCOL_BLOCK)blockType){
			case ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_UI:{
				if(HttpManager.Instance.log_block){
					Debug.Log("Add UI Block");
				}
				UIHub.instance.LoadWaiting();
				break;
			}
			case ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_LOGIC:{
				if(HttpManager.Instance.log_block){
					Debug.Log("Add Logic Block");
				}
				break;
			}
			case ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_GRAPHIC:{
				if(HttpManager.Instance.log_block){
					Debug.Log("Add Graphic Block");
				}
				break;
			}
			}
		}
	}

	/// <summary>
	/// Mirrors AddProtocolBlock, acting only when the count goes from 1 to 0: with a count of 2,
	/// the first remove keeps the waiting screen up and the second closes it.
	/// </summary>
	public static void RemoveProtocolBlock(int blockType = (int)ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_UI){
		blockOverlapCount[blockType]--;
		if(blockOverlapCount[blockType] == 0){
			switch ((ENUM_PROTOCOL_BLOCK)blockType){
			case ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_UI:{
				if(HttpManager.Instance.log_block){
					Debug.Log("Remove UI Block");
				}
				UIHub.instance.CloseWaiting();
				break;
			}
			case ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_LOGIC:{
				if(HttpManager.Instance.log_block){
					Debug.Log("Remove Logic Block");
				}
				break;
			}
			case ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_GRAPHIC:{
				if(HttpManager.Instance.log_block){
					Debug.Log("Remove Graphic Block");
				}
				break;
			}
			}
		}
	}

	/// <summary>
	/// Returns false without showing anything when the protocol's retry type is zero or less, so
	/// the caller handles the failure; otherwise it returns true at once, before the user has
	/// answered.
	/// </summary>
	public static bool ConfirmRetryRequest(string protocol_name, ProtocolCallbackDelegate callback, Dictionary<string, string> parameters = null, int current_request = 0){
		int applyType = ProtocolHelper.getRetryTypeFromProtocol(protocol_name);
		if(applyType <= 0){
			return false;
		}
		else{
			ProtocolManager.AddProtocolBlock((int)ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_UI);
			Dictionary<UIEnum_CheckDlgBtnType, string> dictionary = new Dictionary<UIEnum_CheckDlgBtnType, string>();
			dictionary.Add(UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015));
			UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4963), dictionary,
			delegate(UIEnum_CheckDlgBtnType btn) {
				if(btn == UIEnum_CheckDlgBtnType.Confirm){
					// The retry gets the original parameters and current_request unchanged; any
					// other button leaves the request unsent.
					HttpManager.Instance.RetryRequest(protocol_name, callback, parameters, current_request);
				}
			});
			return true;
		}
	}
}
