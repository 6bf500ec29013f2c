/*
 * Drives the floor panel. It reads the floor number once from TD.val and shows that floor's label
 * image and the boss of the next layer to challenge. It also shows the boss's skills, the floor's
 * layer configs and the remaining daily challenge count. BuyChallengeTimes opens the buy-count
 * panel or a notice, depending on how many purchases are left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
namespace WelriLix.Business.UI
{
	public class UIBinderTowerFloor: UIBinder {
		public UIBinderTowerFloor (int uiPanelType, int instanceID) : base (uiPanelType, instanceID) {
		}

		int FloorNumber {
			set {
				// Floors 1 to 12 each map to their own label image. Any other value falls back to
				// the floor-1 image.
				switch (value) {
				case 1:
					onUpdateImg.Invoke(1, "Font_TowerBar_001F");
					break;
				case 2:
					onUpdateImg.Invoke(1, "Font_TowerBar_002F");
					break;
				case 3:
					onUpdateImg.Invoke(1, "Font_TowerBar_003F");
					break;
				case 4:
					onUpdateImg.Invoke(1, "Font_TowerBar_004F");
					break;
				case 5:
					onUpdateImg.Invoke(1, "Font_TowerBar_005F");
					break;
				case 6:
					onUpdateImg.Invoke(1, "Font_TowerBar_006F");
					break;
				case 7:
					onUpdateImg.Invoke(1, "Font_TowerBar_007F");
					break;
				case 8:
					onUpdateImg.Invoke(1, "Font_TowerBar_008F");
					break;
				case 9:
					onUpdateImg.Invoke(1, "Font_TowerBar_009F");
					break;
				case 10:
					onUpdateImg.Invoke(1, "Font_TowerBar_010F");
					break;
				case 11:
					onUpdateImg.Invoke(1, "Font_TowerBar_011F");
					break;
				case 12:
					onUpdateImg.Invoke(1, "Font_TowerBar_012F");
					break;
				default:
					onUpdateImg.Invoke(1, "Font_TowerBar_001F");
					break;
				}
			}
		}
		string _Icon {
			set {
				onUpdateImg.Invoke (2, value);
			}
		}
		string _Name {
			set {
				onUpdateTxt.Invoke (3, value);
			}
		}
		string _Level {
			set {
				onUpdateTxt.Invoke (4, value);
			}
		}

		string _BossSkillTitle {
			set {
				onUpdateTxt.Invoke (9, value);
			}
		}

		/// <summary>
		/// This stays -1 when TD.val holds no floor number, and the lookups below then use -1.
		/// </summary>
		int curFloor = -1;

		public override void OnStart() {
			base.OnStart();
			onUpdateName.Invoke (6, DataParserHelper.getMessage(4314));
			_BossSkillTitle = DataParserHelper.getMessage(10005);
			if (TD.val.ContainsKey ("SkyTower_FloorNumber")) {
				curFloor = (int)TD.val["SkyTower_FloorNumber"];
				FloorNumber = curFloor;
				// The key is removed after it is read, so a later OnStart without a new EnterFloor
				// keeps -1.
				TD.val.Remove("SkyTower_FloorNumber");
			}
			UpdateEnableChallengeTimes ();
			// The enum index is 120 plus the floor and gives the number of layers already cleared.
			int max_stage = EnumConditionHelper.getValueFromEnum (120+curFloor);
			int challengeStage = 1;
			if (max_stage > 0) {
				challengeStage = max_stage + 1;
			}
			// The layer is the next uncleared one, capped at 5. For example, max_stage 0 gives 1,
			// 2 gives 3, and 7 gives 8, which is capped to 5.
			challengeStage = challengeStage < 5 ? challengeStage : 5;
			var config = UIFeatureSkyTower.GetSkyTownerConfigByFloorAndLayer (curFloor, challengeStage);
			Stage stage =StageManager.CreateStage (config.id);
			if (stage != null) {
				// Name, icon, level and skills all come from the boss created from the stage's
				// BossId. A missing boss or stage only logs an error.
				Monster bossmonster = CharacterManager.CreateBoss (stage.BossId);

				if (bossmonster != null) {
					_Icon = bossmonster.IconName;
					_Name = bossmonster.Name;
					// The level text is message 4227 followed directly by the number.
					_Level = DataParserHelper.getMessage(4227) + bossmonster.Level.Level;
					var bossSkillLst = UIFeatureBoss.GetBossSkillListByBossInstanceId (stage.BossId);
					this.onUpdateLst(5,bossSkillLst);
				} else {
					Debug.LogError("not find Bossid ="+stage.BossId);
				}
			} else {
				Debug.LogError("not find stageid ="+config.id);
			}

			var lst = UIFeatureSkyTower.GetSkyConfigInEachFloor (curFloor);
			this.onUpdateLst(8,lst);
		}

		public override void OnBtnClose(){
			base.OnBtnClose ();
			UIHub.instance.CloseUI (insID);
		}

		public void UpdateEnableChallengeTimes(){
			// The count is the daily remaining uses plus condition value 442, the same sum DoSweep
			// checks.
			int EnableChallengeTimes = UIFeatureSysCost.GetLeftCanUseTime (ENUM_DAILY_LIMIT.ENUM_DAILY_LIMIT_DAILY_SKYTOWER_FARM)+DataGetHelper.GetConditionValue (442);
			var message = DataParserHelper.getMessage(4320);
			onUpdateTxt.Invoke (7, message.Replace("%num%",EnableChallengeTimes.ToString()));
		}

		public void BuyChallengeTimes(){
			int bugCount = UIFeatureSysCost.GetLeftCanBuyTime(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_SKYTOWER_FARM);
			// A value of -1 opens the buy panel just like a positive count. The enum is handed
			// over through TD.val.
			if(bugCount>0||bugCount==-1){// 提示购买
				TD.val["SelectBuyCount_EnumDefine"]=ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_SKYTOWER_FARM;
				UIHub.instance.LoadUI(UIPanelType.SelectBuyCount);
			}else{
				UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4249), new Dictionary<UIEnum_CheckDlgBtnType, string>(){
					{UIEnum_CheckDlgBtnType.Confirm ,DataParserHelper.getMessage(4015)}
				});
			}
		}
	}
}
