/*
 * Drives the pet detail panel. OnStart takes the pet from the first of three shared TD.obj entries
 * it finds and records the source in _UIStaus: 0 for a slot pet, 1 for a stored pet, 2 for a
 * stored piece. UpdateMode then shows one of three layouts, chosen by fight-skill count.
 * UpdatePetInfo re-reads the pet by id, and when a piece-view pet is now owned it moves the entry
 * to the stored-pet key. OnEnd checks the keys in the same order and removes only the first one
 * present.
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
	public class UIBinderPetDetail : UIBinder
	{
		public UIBinderPetDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
		{
		}

		private pet_info pet;

		public int _UIStaus;
		public override void OnStart ()
		{
			base.OnStart ();

			if (TD.obj.ContainsKey ("PetSlot_PetInfo")) {
				_UIStaus = 0;
				pet = (pet_info)TD.obj["PetSlot_PetInfo"];
			} else if (TD.obj.ContainsKey ("pet_info_inPetStorage")) {
				_UIStaus = 1;
				pet = (pet_info)TD.obj["pet_info_inPetStorage"];
			} else if (TD.obj.ContainsKey ("piece_info_inPetStorage")) {
				_UIStaus = 2;
				pet = (pet_info)TD.obj["piece_info_inPetStorage"];
			}

			// If none of the three keys is present, pet stays null and the layout states are left
			// untouched.
			if (pet == null) {
				return;
			}

			UpdateMode (pet);
		}

		public override void OnBtnClose ()
		{
			base.OnBtnClose ();
			UIHub.instance.CloseUI (insID);
		}

		/// <summary>
		/// 技能详细
		/// </summary>
		/// <param name="pet"></param>
		public void UpdateMode (pet_info pet)
		{
			// All three layouts are hidden first so only the chosen one stays visible. For
			// example, a count of 0 or 1 gives layout 1, 2 gives layout 2, and 3 or more gives
			// layout 3.
			onUpdateState (1, UIStateType.Hide);
			onUpdateState (2, UIStateType.Hide);
			onUpdateState (3, UIStateType.Hide);

			int count = UIFeaturePet.GetPetAllFightSkillCount (pet);
			if (count <= 1) {
				onUpdateState (1, UIStateType.Show);
				onUpdateSonItem (1, pet);
			} else if (count == 2) {
				onUpdateState (2, UIStateType.Show);
				onUpdateSonItem (2, pet);
			} else { 
				onUpdateState (3, UIStateType.Show);
				onUpdateSonItem (3, pet);
			}
		}

		/// <summary>
		/// 更新东西
		/// </summary>
		public void UpdatePetInfo ()
		{
			//一些可能会立马变动到不会有的表现需要在这里进行处理 ，如先碎片入口 直接合成成为侠客不一致的bug 
			if (pet == null) {
				return;
			}
			pet_info latest = UIFeaturePet.GetPetInfoByPetId (pet.pet_id);
			if (latest != null) {
				pet = latest;
				// A piece view whose pet is now owned becomes a stored-pet view. The shared key is
				// swapped so that OnEnd and later readers see the stored-pet entry.
				if (_UIStaus == 2 && UIFeaturePet.CheckHaveThisPet (pet.pet_id)) {
					_UIStaus = 1;
					if (TD.obj.ContainsKey ("piece_info_inPetStorage")) {
						TD.obj.Remove ("piece_info_inPetStorage");
					}

					TD.obj ["pet_info_inPetStorage"] = UIFeaturePet.GetPetInfoByPetId (pet.pet_id);
				}
				// The piece view (status 2) is not redrawn here.
				if (_UIStaus == 0 || _UIStaus == 1) {
					UpdateMode (pet);
				}
			}
		}

		public override void OnEnd ()
		{
			base.OnEnd ();		
			if (TD.obj.ContainsKey ("PetSlot_PetInfo")) {
				TD.obj.Remove ("PetSlot_PetInfo");
			} else if (TD.obj.ContainsKey ("pet_info_inPetStorage")) {
				TD.obj.Remove ("pet_info_inPetStorage");
			} else if (TD.obj.ContainsKey ("piece_info_inPetStorage")) {
				TD.obj.Remove ("piece_info_inPetStorage");
			} 
		}

	}
}
