/*
 * Fills the pet detail info panel with localized labels, the pet's level and piece progress, and
 * the bottom buttons that match its star and awaken state. The pet source is found the same way as
 * in the detail panel. Slot and storage views take the pet from the info argument, while the piece
 * view reads it from TD.obj. Each button handler stores the pet, or data derived from it, under a
 * TD key before loading the next panel, and that panel reads the key. New-badge keys added here
 * are removed again in OnEnd.
 */
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	/// <summary>
	/// 【宠物详细界面】
	/// </summary>
	public class UIBinderPetDetailInfo : UIBinder
	{
		public UIBinderPetDetailInfo(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
		{
		}

		private pet_info pet;

		private string _UpStarNewKey=string.Empty;
		private string _WakeUpNewKey=string.Empty;
		private string _UpStarOldNewKey=string.Empty;

		public int _UIStaus;
		public override void OnStart (object info)
		{
			base.OnStart (info);
			//  不能装备
			UIFeatureUnlock.Add (25, insID, 19, 20, -1);
			//各种升级解锁
			UIFeatureUnlock.Add (26, insID, 21, 22, -1);

			onUpdateTxt (23, DataParserHelper.getMessage (4981));
			onUpdateTxt (2, DataParserHelper.getMessage (4024));
			onUpdateTxt (3, DataParserHelper.getMessage (4982));
			_Max = DataParserHelper.getMessage (4082);

			onUpdateName (11, DataParserHelper.getMessage (4075));
			onUpdateName (10, DataParserHelper.getMessage (4076));
			onUpdateName (6, DataParserHelper.getMessage (4077));
			onUpdateName (5, DataParserHelper.getMessage (4078));
			onUpdateName (4, DataParserHelper.getMessage (4079));	
			onUpdateName (7, DataParserHelper.getMessage (4080));
			onUpdateName (8, DataParserHelper.getMessage (4081));
			onUpdateName (9, DataParserHelper.getMessage (4083));
			onUpdateName (24, DataParserHelper.getMessage (4515));

			if (TD.obj.ContainsKey ("PetSlot_PetInfo")) {
				_UIStaus = 0;
				// The TD key only decides the status here; the pet object itself is the info
				// argument, so a non-pet argument leaves pet null and stops setup.
				pet = info as pet_info;
			} else if (TD.obj.ContainsKey ("pet_info_inPetStorage")) {
				_UIStaus = 1;
				pet = info as pet_info;
			} else if (TD.obj.ContainsKey ("piece_info_inPetStorage")) {
				_UIStaus = 2;
				pet = (pet_info)TD.obj["piece_info_inPetStorage"];
			}

			if (pet == null) {
				return;
			}

			onUpdateSonItem (1, pet);
			// The awaken badge key is built from the pet id, so each pet has its own badge.
			_WakeUpNewKey = "16_" + pet.pet_id.ToString ();
			UIFeatureNew.instance.Add (_WakeUpNewKey, insID, 14);

			// Slot pets (0) and stored pets (1) get the full button set through UpdatePetBtn; only
			// the slot view also shows state 5.
			if (_UIStaus == 0) {
				onUpdateState (5, UIStateType.Show);
				onUpdateState (6, UIStateType.Show);
				onUpdateState (11, UIStateType.Show);
				onUpdateState (9, UIStateType.Hide);
				onUpdateState (24, UIStateType.Hide);
				UpdatePetBtn ();
			} else {
				onUpdateState (5, UIStateType.Hide);
				if (_UIStaus == 1) {
					onUpdateState (6, UIStateType.Show);
					onUpdateState (11, UIStateType.Show);
					onUpdateState (9, UIStateType.Hide);
					onUpdateState (24, UIStateType.Hide);
					UpdatePetBtn ();
				} else {
					onUpdateState (12, UIStateType.Hide);
					onUpdateState (6, UIStateType.Hide);
					onUpdateState (11, UIStateType.Hide);
					onUpdateState (10, UIStateType.Hide);
					onUpdateState (7, UIStateType.Hide);
					onUpdateState (8, UIStateType.Hide);
					// The piece view hides the upgrade controls and compares owned pieces with the
					// combine requirement. When there are enough pieces, state 24 is shown instead
					// of state 9.
					int _PettemId = UIFeaturePet.GetPetPieceId (pet.pet_id);
					int count = UIFeaturePet.GetPetPieceCount (_PettemId);
					if (count >= UIFeaturePet.GetPetPieceCombineCount (pet.id, pet.rare)) {
						onUpdateState (9, UIStateType.Hide);
						onUpdateState (24, UIStateType.Show);
					} else {
						onUpdateState (9, UIStateType.Show);
						onUpdateState (24, UIStateType.Hide);
					}
				}
			}
		}

		public override void OnBtnClose ()
		{
			base.OnBtnClose ();
			// Closes by panel type, not by insID as the other close handlers do.
			UIHub.instance.CloseUI (UIPanelType.PetDetail);
		}

		#region BtnState
		/// <summary>
		/// 更新底部按钮状态
		/// </summary>
		public void UpdatePetBtn(){

			// The badge for the current star is removed and the badge for the next star is added.
			// For example, a pet at star 3 drops "14_<id>_3" and gains "14_<id>_4".
			_UpStarOldNewKey = "14_" + pet.pet_id.ToString () + "_" + pet.star.ToString ();
			UIFeatureNew.instance.Remove (_UpStarOldNewKey, insID, 13);

			_UpStarNewKey = "14_" + pet.pet_id.ToString () + "_" + (pet.star + 1).ToString ();
			UIFeatureNew.instance.Add (_UpStarNewKey, insID, 13);

			UpdateLevelPer ();
			UpdatePetPieceCount ();
			// The branches are checked in order against star_limit and star_max. Below the limit
			// only button 7 shows. At the limit and not awakened, button 8 and the awaken piece
			// count show. Awakened at the limit, or above the limit and below max, shows 7. At
			// max, 12 shows instead of 7. In the last three cases 10 shows only if the pet has a
			// master skill. A star above star_max, or an awaken value other than 0 or 1 at the
			// limit, matches no branch.
			if (pet.star < PrototypeStorage.Instance.s_pet_awaken_setting.star_limit) {
				onUpdateState (12, UIStateType.Hide);
				onUpdateState (7, UIStateType.Show);
				onUpdateState (8, UIStateType.Hide);
				onUpdateState (10, UIStateType.Hide);
			} else if (pet.star == PrototypeStorage.Instance.s_pet_awaken_setting.star_limit && pet.awaken == 0) {
				UpdateWakeUpPieceCount ();
				onUpdateState (12, UIStateType.Hide);
				onUpdateState (7, UIStateType.Hide);
				onUpdateState (8, UIStateType.Show);
				onUpdateState (10, UIStateType.Hide);
			} else if (pet.star == PrototypeStorage.Instance.s_pet_awaken_setting.star_limit && pet.awaken == 1) {
				onUpdateState (12, UIStateType.Hide);
				onUpdateState (7, UIStateType.Show);
				onUpdateState (8, UIStateType.Hide);
				if (UIFeaturePet.CheckPetHaveMastSkill (pet.pet_id)) {
					onUpdateState (10, UIStateType.Show);
				} else {
					onUpdateState (10, UIStateType.Hide);
				}
			} else if (pet.star > PrototypeStorage.Instance.s_pet_awaken_setting.star_limit && pet.star < PrototypeStorage.Instance.s_pet_awaken_setting.star_max) {
				onUpdateState (12, UIStateType.Hide);
				onUpdateState (7, UIStateType.Show);
				onUpdateState (8, UIStateType.Hide);
				if (UIFeaturePet.CheckPetHaveMastSkill (pet.pet_id)) {
					onUpdateState (10, UIStateType.Show);
				} else {
					onUpdateState (10, UIStateType.Hide);
				}
			} else if (pet.star == PrototypeStorage.Instance.s_pet_awaken_setting.star_max) {
				onUpdateState (12, UIStateType.Show);
				onUpdateState (7, UIStateType.Hide);
				onUpdateState (8, UIStateType.Hide);
				if (UIFeaturePet.CheckPetHaveMastSkill (pet.pet_id)) {
					onUpdateState (10, UIStateType.Show);
				} else {
					onUpdateState (10, UIStateType.Hide);
				}
			}
		}

		#endregion

		#region UpdateState
		/// <summary>
		/// 更新等级进度
		/// </summary>
		private string _UpLevelPer {
			set{ onUpdateTxt (16, value); }
		}

		public void UpdateLevelPer () {

			string _temp = DataParserHelper.getMessage (4073);

			_temp = _temp.Replace ("%num1%", pet.level.ToString ());

			// When the next star has a config, %num2% is its level_limit, and the text is
			// recoloured if the pet is below it. For example, at level 30 with a limit of 40,
			// %num1% becomes 30, %num2% becomes 40, and the text is marked as not enough. With no
			// next-star config, %num2% repeats the current level.
			if (PrototypeStorage.Instance.dict_pet_star_upgrade_config.ContainsKey (pet.star + 1)) {
				
				_temp = _temp.Replace ("%num2%", PrototypeStorage.Instance.dict_pet_star_upgrade_config [pet.star + 1].level_limit.ToString ());

				if (pet.level < PrototypeStorage.Instance.dict_pet_star_upgrade_config [pet.star + 1].level_limit) {
					_temp = UIFeatureColor.NotEnoughItems (_temp);
				}

			} else {

				_temp = _temp.Replace ("%num2%", pet.level.ToString ());

			}
			_UpLevelPer = _temp;
		}

		/// <summary>
		/// 更新碎片数量
		/// </summary>
		private string _UpPiecePer {
			set{ onUpdateTxt (15, value); }
		}

		public void UpdatePiecePer(){

			UpdatePetPieceCount ();
			UpdateWakeUpPieceCount ();
		}

		/// <summary>
		/// 更新碎片进度
		/// </summary>
		public void UpdatePetPieceCount () {

			int needPieceCount = UIFeaturePet.GetPetStarUpNeedPieceCount (pet);

			int _PettemId = UIFeaturePet.GetPetPieceId (pet.pet_id);
			int _count = UIFeaturePet.GetPetPieceCount (_PettemId);

			// A second piece count, read from an item id offset by the pet's rarity, is appended
			// through message 4416 and counts toward the requirement. For example, 5 pet pieces
			// plus 3 of these, with 10 needed, gives 8 < 10, so the text is coloured.
			int _count1=UIFeaturePet.GetPetPieceCount (391000+pet.rare);

			string _temp = DataParserHelper.getMessage (4074);
			_temp = _temp.Replace ("%num1%", _count.ToString ());
			_temp = _temp.Replace ("%num2%", needPieceCount.ToString ());

			string _temp1 = DataParserHelper.getMessage (4416);
			_temp1 = _temp1.Replace ("%num%", _count1.ToString ());

			_temp = _temp + _temp1;

			if (_count+_count1 < needPieceCount) {
				_temp = UIFeatureColor.NotEnoughItems (_temp);
			}
			_UpPiecePer = _temp;

		}

		/// <summary>
		/// 更新完美碎片进度
		/// </summary>
		private string _WakeUpPiecePer {
			set{ onUpdateTxt (17, value); }
		}
		private string _WakeUpPieceIcon {
			set{ onUpdateImg (18, value); }
		}

		public void UpdateWakeUpPieceCount () {

			_WakeUpPieceIcon = UIFeatureCommon.GetItemIcon(PrototypeStorage.Instance.s_pet_awaken_setting.fragment_item_id);

			// Shown as current count/fragment_cost with no colour check.
			_WakeUpPiecePer=UIFeaturePet.GetPetWakeUpFragMentCurrentCount().ToString()+"/"+PrototypeStorage.Instance.s_pet_awaken_setting.fragment_cost;

		}

		/// <summary>
		/// Write-only; OnStart sets it once from message 4082 into text 12.
		/// </summary>
		private string _Max {
			set{ onUpdateTxt (12, value); }
		}


		#endregion

		#region  BtnClick
		/// <summary>
		/// 选择宠物
		/// </summary>
		public void ToSelectPet () {
			// The slot index is passed through TD.val before this panel closes and the selection
			// panel loads.
			TD.val ["PetSlotIndex_PetSlot"]=pet.slot;
			UIHub.instance.CloseUI (UIPanelType.PetDetail);
			UIHub.instance.LoadUI (UIPanelType.SelectPet);
		}

		/// <summary>
		/// 查看配合技能面板
		/// </summary>
		public void ToFitSKill () {
			// The fit-skill panel reads this key on start and removes it.
			TD.obj ["PetFitSkill_InPetDetail"] = UIFeaturePet.GetPetMasterSkill (pet);
			UIHub.instance.LoadUI (UIPanelType.PetFitSkill);
		}

		/// <summary>
		/// 宠物升星
		/// </summary>
		public void ToUpStar () {
			TD.obj ["RisingStarPet_InPetDetail"] = pet;
			UIHub.instance.LoadUI (UIPanelType.PetRisingStar);
		}

		/// <summary>
		/// 宠物觉醒
		/// </summary>
		public void ToWakeUp () {
			TD.obj ["WakeUpPet_InPetDetail"] = pet;
			UIHub.instance.LoadUI (UIPanelType.PetWakeUp);
		}

		/// <summary>
		/// 宠物来源查看
		/// </summary>
		public void ToPetSource () {
			TD.obj ["PetSource_InPetDetail"] = pet;
			UIHub.instance.LoadUI (UIPanelType.PetSource);
		}

		/// <summary>
		/// 宠物资质培养
		/// </summary>
		public void ToFeedPet () {
			TD.obj ["FeedPet_InPetDetail"] = pet;
			// A pet info request is sent before the feed panel loads.
			Protocol_character.PetGetInfo ();
			UIHub.instance.LoadUI (UIPanelType.FeedPet);
		}

		/// <summary>
		/// 资质洗练
		/// </summary>
		public void ToRefining () {
			// The refining panel reads this key on start, and its OnEnd removes it.
			TD.obj ["PetRefining_InPetDetail"] = pet;
			UIHub.instance.LoadUI (UIPanelType.PetRefining);
		}
		/// <summary>
		/// 激活专属
		/// </summary>
		public void DoActive () {
			// Nothing happens if the pet id has no config. Otherwise the config is stored for
			// later readers and a combine request is sent with the pet's piece item id.
			if (PrototypeStorage.Instance.dict_pet_config.ContainsKey (pet.pet_id)) {
				TD.obj ["PetCereberate_PetConfig"] = PrototypeStorage.Instance.dict_pet_config [pet.pet_id];
				Protocol_character.PetCombine (UIFeaturePet.GetPetPieceId (pet.pet_id));
			}
		}

		#endregion

		public override void OnEnd ()
		{
			base.OnEnd ();		
			// Only the current badge keys are removed; the previous-star key was already removed
			// in UpdatePetBtn.
			UIFeatureNew.instance.Remove (_WakeUpNewKey, insID, 14);
			UIFeatureNew.instance.Remove (_UpStarNewKey, insID, 13);
		}

	}
}
