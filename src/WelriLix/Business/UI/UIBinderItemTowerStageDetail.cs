/*
 * Shows the detail for one sky tower stage config. This covers its layer label, awards, star text,
 * and which of action slots 4, 5 or 7 is visible. The visible slot depends on the player's
 * progress and on the highest cleared layer for the tower level. DoChallenge stores the config in
 * TD.obj and switches the game to sky tower mode. DoSweep spends a daily farm use, or offers to
 * buy more uses when none are left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
	public class UIBinderItemTowerStageDetail: UIBinder {
		public UIBinderItemTowerStageDetail (int uiPanelType, int instanceID) : base (uiPanelType, instanceID) {
		}

		sky_tower_config config;

		public override void OnStart(object info) {
			base.OnStart(info);
			config = info as sky_tower_config;
			var message = DataParserHelper.getMessage(10006);
			onUpdateTxt.Invoke (1, message.Replace("%num%",config.sub_level.ToString()));
			onUpdateTxt.Invoke (2, DataParserHelper.getMessage(4329));
			UpdateChallengeButtonOrSweepButton ();

			var lst = UIFeatureSkyTower.GetAwardListByStageId (config.id);
			this.onUpdateLst(3,lst);

			onUpdateState.Invoke (6, UIStateType.Show);
			// Only layers 1 and 5 show star text. Layer 5 takes its star name from layer 1 of the
			// same tower level. Every other layer hides slot 6.
			if (config.sub_level == 1) {
				message = DataParserHelper.getMessage(10007);
				onUpdateTxt.Invoke (6,message.Replace("%name%",UIFeatureSkyTower.GetStarNameBySkyTowerConfig(config)));
			} else if (config.sub_level == 5){
				message = DataParserHelper.getMessage(10008);
				var boxConfig = UIFeatureSkyTower.GetSkyTownerConfigByFloorAndLayer(config.tower_level,1);
				onUpdateTxt.Invoke (6,message.Replace("%name%",UIFeatureSkyTower.GetStarNameBySkyTowerConfig(boxConfig)));
			} else {
				onUpdateState.Invoke (6, UIStateType.Hide);
			}
		}

		public void UpdateChallengeButtonOrSweepButton(){
			
			// All three slots are hidden first, so exactly one is shown afterwards.
			onUpdateState.Invoke(5,UIStateType.Hide);
			onUpdateState.Invoke(4,UIStateType.Hide);
			onUpdateState.Invoke(7,UIStateType.Hide);
			// Layer 1 is also gated by overall progress, which must be strictly greater than
			// unlock_stage. Other layers depend only on the cleared count.
			if (config.sub_level == 1) {
				if (DataStorage.Instance.my_character_info.progress > config.unlock_stage) {
					// The enum index is 120 plus the tower level. For example, tower level 3 reads
					// index 123.
					int max_stage = EnumConditionHelper.getValueFromEnum (120 + config.tower_level);
					if (max_stage + 1 > config.sub_level) {
						onUpdateState.Invoke(4,UIStateType.Show);
					} else {
						onUpdateState.Invoke(5,UIStateType.Show);
					}
				} else {
					onUpdateState.Invoke(7,UIStateType.Show);
					string warnString = DataParserHelper.getMessage(4326);
					int conditionNum = UIFeatureSkyTower.GetSkyTownerFloorUnLockStage (config.tower_level);
					warnString = warnString.Replace ("%num%", conditionNum.ToString());
					onUpdateTxt.Invoke (7, warnString);
				}
			} else {
				// With max_stage 2, layers 1 and 2 show slot 4 and layer 3 shows slot 5. Layer 4
				// shows slot 7 with message 10009, with %num% set to 3.
				int max_stage = EnumConditionHelper.getValueFromEnum (120 + config.tower_level);
				if (config.sub_level < max_stage+1 ) {
					onUpdateState.Invoke(4,UIStateType.Show);
				} else if (max_stage+1 == config.sub_level) {
					onUpdateState.Invoke(5,UIStateType.Show);
				} else {
					onUpdateState.Invoke(7,UIStateType.Show);
					string warnString = DataParserHelper.getMessage(10009);
					onUpdateTxt.Invoke (7, warnString.Replace("%num%",(config.sub_level-1).ToString()));
				}
			}
		}

		public void DoChallenge(){
			// The key acts as a guard against starting a second challenge while one is already
			// stored. Message 4318 is shown instead.
			if (!TD.obj.ContainsKey ("SkyTownerChallengeInfo_SkyTowner")) {
				TD.obj["SkyTownerChallengeInfo_SkyTowner"] = config;
				GameManager.Instance.SetNextGameMode (GameModeType.SkyTower, config.id, 0);
				MusicManager.Instance.StopBGM();
				UIHub.instance.CloseUI (UIPanelType.TowerMain);
				UINotifyMgr.Broadcast("u2u_jump-to-mainmenu",2);
				// When an arena challenge key is also present, message 4317 is shown as well.
				if (TD.obj.ContainsKey ("ArenaChallengeInfo_InArena")) {
					UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4317), string.Empty, 700.0f);
				}
			} else {
				UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4318), 700.0f);
			}
		}

		public void DoSweep(){
			// Available uses are the daily remainder plus condition value 442. Only a positive sum
			// sends the sweep request.
			if(UIFeatureSysCost.GetLeftCanUseTime (ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_DAILY_SKYTOWER_FARM)+DataGetHelper.GetConditionValue (442)>0){
				Protocol_character.FarmBoss (config.id, 1);
			} else {
				int bugCount = UIFeatureSysCost.GetLeftCanBuyTime(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_SKYTOWER_FARM);
				// A value of -1 is treated the same as a positive count, so the buy dialog opens.
				if(bugCount>0||bugCount==-1){// 提示购买
					TD.val["SelectBuyCount_EnumDefine"]=ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_SKYTOWER_FARM;
					UIHub.instance.LoadUI(UIPanelType.SelectBuyCount);
				}else{
					// With no purchases left, only a notice with a single confirm button is shown.
					UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4249), new Dictionary<UIEnum_CheckDlgBtnType, string>(){
						{UIEnum_CheckDlgBtnType.Confirm ,DataParserHelper.getMessage(4015)}
					});
				}
			}
		}
	}
}
