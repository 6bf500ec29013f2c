/*
 * Drives the tower main screen. OnStart restores the saved floor if the player has unlocked it,
 * and fills the floor list and challenge count. It also records starting positions for the list,
 * the layer info panel and the background. Once a floor is selected, OnUpdate slides the tower
 * list left and the layer panel in each frame. The background always follows the list's scroll at
 * a fraction of its movement. OnEnd clears the saved floor.
 */
using System;
using System.Collections.Generic;
using GameSystem;
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
	public class UIBinderTowerMain: UIBinder {
		public UIBinderTowerMain (int uiPanelType, int instanceID) : base (uiPanelType, instanceID) {
		}

		GameSystem.Stage sonItem_StageInfo {
			set {
				this.onUpdateSonItem<Stage>(6, value);		
			}
		}

		float curretTowerPosx;
		float curretLayInfoPosx;
		float LstStartPos;
		float ImgBgStartPosy;
		/// <summary>
		/// A value of -1 means no floor is selected, and the slide animation in OnUpdate stays
		/// idle.
		/// </summary>
		int curFloor = -1;

		public override void OnStart() {
			base.OnStart();
			onUpdateName.Invoke (5, DataParserHelper.getMessage(4314));
			curFloor = -1;
			// The bookmark is written by UIBinderItemTowerFloor.Check. It is restored only while
			// progress is strictly above the floor's unlock stage.
			if (TD.val.ContainsKey ("TowerMain_CurrentFloor")) {
				int bookmarkFloor = (int)TD.val["TowerMain_CurrentFloor"];
				int unLockCondition = UIFeatureSkyTower.GetSkyTownerFloorUnLockStage (bookmarkFloor);
				if (DataStorage.Instance.my_character_info.progress > unLockCondition) {
					SelectFloor(bookmarkFloor);
				}
			}
			UpdateEnableChallengeTimes ();

			int r = 3;
			var lst = new List<int> ();
			lst.Add (1);
			// List slot 3 is given a single entry.
			this.onUpdateLst(r,lst);

			float buttonHeight = 0f;
			// The height comes from the first floor-button holder only. If there are no holders,
			// it stays 0.
			foreach(var mainmanuButton in UIHub.instance.GetHolders(UIPanelType.ItemTowerAllFloor)){
				var imgrect = mainmanuButton.gameObject.GetComponent<RectTransform> ().rect;
				buttonHeight = imgrect.height;
				break;
			}

			var towerLstObj = UILinker.instance.GetGameObject (insID, 1);
			if (towerLstObj != null) {
				float imgheight;
				var imgrect = towerLstObj.GetComponent<RectTransform> ().rect;
				imgheight = imgrect.height;

				curretTowerPosx = towerLstObj.GetComponent<RectTransform> ().anchoredPosition.x;
				// The list starts scrolled to the button height minus the list height, and this
				// value is the baseline for the background parallax.
				LstStartPos = buttonHeight - imgheight;

				onUpdateLstPos (3, new Vector2(0,LstStartPos));
			}

			var towerLayerObj = UILinker.instance.GetGameObject (insID, 6);
			if (towerLayerObj != null) {
				onUpdateState_ShowOrHide (6, false);
				// The layer panel starts hidden at x = 950, ready to slide in.
				curretLayInfoPosx = 950;
				float posy;
				posy = towerLayerObj.GetComponent<RectTransform> ().anchoredPosition.y;
				onUpdatePos (6, new Vector2(curretLayInfoPosx,posy));
			}
			var imgBgObj =  UILinker.instance.GetGameObject (insID, 2);
			if(imgBgObj!=null){
			ImgBgStartPosy = imgBgObj.GetComponent<RectTransform> ().anchoredPosition.y;

			}
		}

		public override void OnUpdate() {
			base.OnUpdate();
			if (curFloor != -1) {
				// The list moves 15 units per frame until its x is no longer above -195. From x 0
				// that takes 13 frames, and in those frames the layer panel moves 468 units, from
				// 950 to 482.
				if (curretTowerPosx > -195) {
					var towerLstObj = UILinker.instance.GetGameObject (insID, 1);
					if (towerLstObj != null) {
						float posy;
						curretTowerPosx-=15;
						posy = towerLstObj.GetComponent<RectTransform> ().anchoredPosition.y;
						towerLstObj.GetComponent<RectTransform> ().anchoredPosition = new Vector2(curretTowerPosx,posy);
					}
					var towerLayerObj =  UILinker.instance.GetGameObject (insID, 6);
					if (towerLayerObj != null) {
						// The panel is hidden before it moves and shown again after, so it is
						// visible once sliding starts.
						onUpdateState_ShowOrHide (6, false);
						curretLayInfoPosx-=36;
						float posy;
						posy = towerLayerObj.GetComponent<RectTransform> ().anchoredPosition.y;
						towerLayerObj.GetComponent<RectTransform> ().anchoredPosition = new Vector2(curretLayInfoPosx,posy);
					}
					onUpdateState_ShowOrHide (6, true);

				}
			}




			var towerLst1 = UILinker.instance.GetGameObject (insID, 3);
			if (towerLst1 != null) {
				float posy;
				posy = towerLst1.GetComponent<RectTransform> ().anchoredPosition.y;



				// The background moves 1/20 of the list's scroll in the same direction. For
				// example, a list 200 units above its start raises the background by 10.
				float newImgBgPosy=ImgBgStartPosy-(LstStartPos-posy)*0.05f;

				var imgBgObj =  UILinker.instance.GetGameObject (insID, 2);
				if (imgBgObj != null) {
					float posx;
					posx= imgBgObj.GetComponent<RectTransform> ().anchoredPosition.x;
					imgBgObj.GetComponent<RectTransform> ().anchoredPosition = new Vector2(posx,newImgBgPosy);
				}

			}
		}


		public override void OnBtnClose() {
			base.OnBtnClose();
			UIHub.instance.CloseUI(insID);
		}

		public void UpdateEnableChallengeTimes(){
			int EnableChallengeTimes = UIFeatureSysCost.GetLeftCanUseTime (ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_DAILY_SKYTOWER_FARM)+DataGetHelper.GetConditionValue (442);
			var message = DataParserHelper.getMessage(4320);
			onUpdateTxt.Invoke (4, message.Replace("%num%",EnableChallengeTimes.ToString()));
		}

		public void BuyChallengeTimes(){
			int bugCount = UIFeatureSysCost.GetLeftCanBuyTime(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_SKYTOWER_FARM);
			if(bugCount>0||bugCount==-1){// 提示购买
				TD.val["SelectBuyCount_EnumDefine"]=ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_SKYTOWER_FARM;
				UIHub.instance.LoadUI(UIPanelType.SelectBuyCount);
			}else{
				UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4249), new Dictionary<UIEnum_CheckDlgBtnType, string>(){
					{UIEnum_CheckDlgBtnType.Confirm ,DataParserHelper.getMessage(4015)}
				});
			}
		}

		public void SelectFloor(int floorID){
			curFloor = floorID;
			// Setting curFloor also starts the slide in OnUpdate. The floor is passed to child
			// item 6.
			this.onUpdateSonItem(6,curFloor);
		}

		public override void OnEnd(){
			base.OnEnd();
			// The bookmark is removed so a later opening starts without a saved floor until Check
			// writes one again.
			if (TD.val.ContainsKey ("TowerMain_CurrentFloor")) {
				TD.val.Remove ("TowerMain_CurrentFloor");
			}
		}
	}
}
