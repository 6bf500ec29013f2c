/*
 * Shows one floor entry in the tower list. It covers the floor number, the unlock requirement and
 * the locked or unlocked state, and whether it is the selected floor. It registers a "new" marker
 * key when it starts and removes it when it ends. Check makes this floor current: it writes it to
 * TD.val, broadcasts the selection and hides the enter text on every floor entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
	public class UIBinderItemTowerFloor: UIBinder {
		public UIBinderItemTowerFloor (int uiPanelType, int instanceID) : base (uiPanelType, instanceID) {
		}
		
		int _unLockCondition;
		int floorID;
		/// <summary>
		/// Set in OnStart and reused by Check and OnEnd, so all three refer to the same marker.
		/// </summary>
		string _SkyTownerNewKey = string.Empty;
		int floorNum {
			set {
				onUpdateTxt.Invoke (1, value.ToString());
				onUpdateTxt.Invoke (2, value.ToString());
			}
		}
		int unLockCondition {
			get {
				return _unLockCondition;
			}
			set {
				_unLockCondition = value;
				string message = DataParserHelper.getMessage(4326);
				// The %num% placeholder in message 4326 is replaced with the required stage.
				message = message.Replace("%num%", value.ToString());
				onUpdateTxt.Invoke (5, message);
			}
		}

		public override void OnStart(object info) {
			base.OnStart(info);
			floorID = (int)info;
			onUpdateState_ShowOrHide.Invoke (8, false);

			if (TD.val.ContainsKey ("TowerMain_CurrentFloor")) {
				int curTowerFloor = (int)TD.val["TowerMain_CurrentFloor"];
				// Slot 8 is hidden first and shown only when a stored current floor equals this
				// entry's floor.
				onUpdateState_ShowOrHide.Invoke (8, curTowerFloor == floorID);
			}
			_SkyTownerNewKey = "12_" + floorID.ToString();

			// OnEnd removes the marker with the same key, insID, slot and flag, so these arguments
			// must stay in step.
			UIFeatureNew.instance.Add(_SkyTownerNewKey, insID, 3, false);

			floorNum = floorID;
			Updatefloor();
		}

		public void Updatefloor(){
			unLockCondition = UIFeatureSkyTower.GetSkyTownerFloorUnLockStage (floorID);
			// The comparison is strict. With an unlock stage of 10, progress 10 still shows the
			// locked state and progress 11 unlocks.
			if (DataStorage.Instance.my_character_info.progress > unLockCondition) {
				onUpdateState.Invoke(4, UIStateType.Hide);
				onUpdateState.Invoke(6, UIStateType.Show);
				onUpdateState_ShowOrHide.Invoke(2, true);
			} else {
				onUpdateState.Invoke(4, UIStateType.Show);
				onUpdateState.Invoke(6, UIStateType.Hide);
				onUpdateState_ShowOrHide.Invoke(2, false);
			}
		}

		public void HideEnterTxt(){
			onUpdateState.Invoke(7, UIStateType.Hide);
		}

		public void Check(){
			// The read request is sent only when the tip counter for this floor's key is positive.
			if(UIFeatureTips.getTipsValue(_SkyTownerNewKey)>0){
				Protocol_character.TipsRead(12, 
					TipsManager.Instance.getTipsArgStr(floorID,0));
			}
			TD.val["TowerMain_CurrentFloor"]=floorID;
			UINotifyMgr.Broadcast("Map_Tower_Select-Floor",floorID);
			// Every floor entry in the panel is told to hide its enter text, including this one.
			UIHub.instance.GetBinders<UIBinderItemTowerFloor>(UIPanelType.ItemTowerFloor)
				.ForEach((i) => { i.HideEnterTxt(); });
		}

		public override void OnEnd (){
			base.OnEnd();
			UIFeatureNew.instance.Remove(_SkyTownerNewKey, insID, 3, false);
		}
	}
}
