/*
 * Sets up the pet main panel: button titles, an unlock gate, warehouse and seek labels, and new
 * badges for the storage and hunting entries, which OnEnd removes. UpdatePetMain fills the slot
 * list and the lists of combined fight attributes and specials across owned pets. The button
 * handlers open the storage panel or, after clearing a tip and sending an adventure refresh, the
 * treasure-hunting panel.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	/// <summary>
	/// 【宠物主界面】
	/// </summary>
	public class UIBinderPetMain : UIBinder
	{
		public UIBinderPetMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
		{
		}

		private string _PetStorageNewKey=string.Empty;
		private string _PetHuntingNewKey=string.Empty;

		private List<int>lst = new List<int> ();

		public override void OnStart ()
		{
			base.OnStart ();

			// The list gets 1, 2, 4 and 5, skipping 3. Slot 3 is shown separately as son item 2 in
			// UpdatePetMain.
			for (int i = 1; i < 6; i++) {
				if (i == 3) {
					continue;
				}
				lst.Add (i);
			}
			//按钮标题
			onUpdateTxt (11, DataParserHelper.getMessage (4987));
			onUpdateTxt (12, DataParserHelper.getMessage (4988));
			onUpdateTxt (13, DataParserHelper.getMessage (4985));
			onUpdateTxt (14, DataParserHelper.getMessage (4986));
			onUpdateTxt (15, DataParserHelper.getMessage (4986));

			//解锁
			UIFeatureUnlock.Add (24, insID, 9, 10, -1);

			_WareHouse = DataParserHelper.getMessage (4023);
			_Seek = DataParserHelper.getMessage (4024);

			_PetStorageNewKey = "1015" ;
			_PetHuntingNewKey= "1017" ;
			UIFeatureNew.instance.Add (_PetStorageNewKey,insID,7);
			UIFeatureNew.instance.Add (_PetHuntingNewKey,insID,8 );

			UpdatePetMain ();

		}

		public void UpdatePetMain () {
			onUpdateLst (1, lst);
			onUpdateSonItem (2, 3);

			List<string>attrString=UIFeaturePet.GetAllMyPetsFightAttr ();
			onUpdateLst (3, attrString);

			List<pet_special_config> lstS = UIFeaturePet.GetMyAllPetsFightSpecials ();
			onUpdateLst (4, lstS);
		}

		/// <summary>
		/// 碎片仓库
		/// </summary>
		private string _WareHouse {
			set{ onUpdateTxt (5, value); }
		}

		/// <summary>
		/// 跳转查看物品按钮
		/// </summary>
		private string _Seek {
			set{ onUpdateTxt (6, value); }
		}


		public void ToWarehouse () {
			UIHub.instance.LoadUI (UIPanelType.PetStorage);
		}


		/// <summary>
		/// 野外寻宝
		/// </summary>
		public void Seek () {
			// 隐藏提示
			if (UIFeatureTips.getTipsValue ("64") > 0) {
				Protocol_character.TipsRead (64, string.Empty);
			}

			Protocol_character.PetAdventureRefresh (0);
			UIHub.instance.LoadUI (UIPanelType.PetTreasureHuntingMain);
		}

		/// <summary>
		/// 吸收完成后根据 霸体抗性 技能增幅弹窗
		/// </summary>
		public void ShowChangeAttrValue (int errorCode) {
			// The attribute-change popup appears only when the result code is 0.
			if (errorCode == 0) {
				UIFeatureCommon.ShowModifiedAttributePairStrings ();
			}
		}
		public override void OnEnd ()
		{
			base.OnEnd ();
			UIFeatureNew.instance.Remove (_PetStorageNewKey,insID,7);
			UIFeatureNew.instance.Remove (_PetHuntingNewKey,insID,8);
		}

	}
}
