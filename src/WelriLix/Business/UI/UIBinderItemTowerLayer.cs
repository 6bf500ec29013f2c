/*
 * Shows one tower layer card for the floor index passed to OnStart. It builds a stage from the
 * floor's layer-1 config and passes the boss config to a child item. It then lists the floor's
 * awards. EnterFloor hands the floor index to the floor panel through TD.val and opens that panel.
 */
using UnityEngine;
using GameSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
	public class UIBinderItemTowerLayer: UIBinder {
		public UIBinderItemTowerLayer (int uiPanelType, int instanceID) : base (uiPanelType, instanceID) {
		}

		string _RewardTitle {
			set {
				onUpdateTxt.Invoke (2, value);
			}
		}

		int CurrentfloorIndex;
		Stage stage;

		public override void OnStart(object info) {
			base.OnStart(info);
			CurrentfloorIndex = (int)info;
			_RewardTitle = DataParserHelper.getMessage(4329);
			onUpdateName.Invoke (4, DataParserHelper.getMessage(10003));
			var config = UIFeatureSkyTower.GetSkyTownerConfigByFloorAndLayer (CurrentfloorIndex, 1);
			// A null stage or a missing boss config only logs an error. The award list is still
			// filled.
			stage = StageManager.CreateStage (config.id);
			if (stage != null) {
				boss_config bossconfig = UIFeatureSkyTower.GetBossInfoByBossId (stage.BossId);

				if (bossconfig != null) {
					this.onUpdateSonItem(1,bossconfig);
				} else {
					Debug.LogError("not find Bossid ="+stage.BossId);
				}
			} else {
				Debug.LogError("not find stageid ="+config.id);
			}

			var lst = UIFeatureSkyTower.GetAwardListByFloor (CurrentfloorIndex);
			this.onUpdateLst(3,lst);
		}

		public void EnterFloor(){
			// UIBinderTowerFloor reads this key in OnStart and then removes it.
			TD.val["SkyTower_FloorNumber"]=CurrentfloorIndex;
			UIHub.instance.LoadUI(UIPanelType.TowerFloor);
		}
	}
}
