/*
 * Shows one pairing of a pet and a monster for a pet adventure. OnStart takes an
 * AdventurePetAndMonsterAttrib_result as info and the current adventure from TD.obj. It then shows
 * the pet's icon and up to three attribute child items with their enable markers, or slot 15 when
 * no pet is set, followed by the monster's icon and attributes handled the same way. AddPet stores
 * the adventure id in TD.val and opens the SelectMissionPet panel, so it does nothing until
 * OnStart has found an adventure.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
	public class UIBinderItemPetAndMonster : UIBinder
	{
		//属性结果集
		private UIFeaturePet.AdventurePetAndMonsterAttrib_result result;

		//当前冒险事件
		private pet_adventure_info adventure_info;


		public UIBinderItemPetAndMonster (int uiPanelType, int instanceID) : base (uiPanelType, instanceID)
		{
			
		}

		//宠物图标
		private string _PetIcon { set { onUpdateImg (1, value); } }

		//怪物图标
		private string _MonsterIcon { set { onUpdateImg (2, value); } }


		override public void OnStart (object info)
		{
			base.OnStart (info);

			result = info as UIFeaturePet.AdventurePetAndMonsterAttrib_result;

			// Without an adventure in TD.obj the method returns before any icon or slot is set,
			// and adventure_info is not assigned.
			if (!TD.obj.ContainsKey ("PetAdventureMission_InHuntingMain")) {
				return;
			}
			adventure_info = (pet_adventure_info)TD.obj ["PetAdventureMission_InHuntingMain"];

			// Slot 16 is shown when result.pet is set, and slot 15 is shown in its place when
			// result.pet is null.
			if (result.pet != null) {
				_PetIcon = result.pet.icon;
				onUpdateState (16, UIStateType.Show);
				onUpdateState (15, UIStateType.Hide);
				// Pet attributes map to child slots 3, 4 and 5, with enable markers 9, 10 and 11.
				// A list of N entries fills the first N pairs and hides the rest. For example, two
				// entries show slots 3 and 4, set markers 9 and 10 from their enable flags, and
				// hide 5 and 11.
				if (result.pet_attribs.Count == 1) {
					onUpdateState (3, UIStateType.Show);
					onUpdateSonItem (3, UIFeaturePet.GetAdventureAttribConfigByAttrId (result.pet_attribs [0].id));
					onUpdateState (4, UIStateType.Hide);
					onUpdateState (5, UIStateType.Hide);
					if (result.pet_attribs [0].enable) {
						onUpdateState (9, UIStateType.Show);
					} else {
						onUpdateState (9, UIStateType.Hide);
					}
					onUpdateState (10, UIStateType.Hide);
					onUpdateState (11, UIStateType.Hide);
				} else if (result.pet_attribs.Count == 2) {
					onUpdateState (3, UIStateType.Show);
					onUpdateSonItem (3, UIFeaturePet.GetAdventureAttribConfigByAttrId (result.pet_attribs [0].id));
					onUpdateState (4, UIStateType.Show);
					onUpdateSonItem (4, UIFeaturePet.GetAdventureAttribConfigByAttrId (result.pet_attribs [1].id));
					onUpdateState (5, UIStateType.Hide);
					if (result.pet_attribs [0].enable) {
						onUpdateState (9, UIStateType.Show);
					} else {
						onUpdateState (9, UIStateType.Hide);
					}
					if (result.pet_attribs [1].enable) {
						onUpdateState (10, UIStateType.Show);
					} else {
						onUpdateState (10, UIStateType.Hide);
					}
					onUpdateState (11, UIStateType.Hide);
				} else if (result.pet_attribs.Count == 3) {
					onUpdateState (3, UIStateType.Show);
					onUpdateSonItem (3, UIFeaturePet.GetAdventureAttribConfigByAttrId (result.pet_attribs [0].id));
					onUpdateState (4, UIStateType.Show);
					onUpdateSonItem (4, UIFeaturePet.GetAdventureAttribConfigByAttrId (result.pet_attribs [1].id));
					onUpdateState (5, UIStateType.Show);
					onUpdateSonItem (5, UIFeaturePet.GetAdventureAttribConfigByAttrId (result.pet_attribs [2].id));
					if (result.pet_attribs [0].enable) {
						onUpdateState (9, UIStateType.Show);
					} else {
						onUpdateState (9, UIStateType.Hide);
					}
					if (result.pet_attribs [1].enable) {
						onUpdateState (10, UIStateType.Show);
					} else {
						onUpdateState (10, UIStateType.Hide);
					}
					if (result.pet_attribs [2].enable) {
						onUpdateState (11, UIStateType.Show);
					} else {
						onUpdateState (11, UIStateType.Hide);
					}
				} else {
					// A count of zero, or of more than three, hides all six pet slots, so no entry
					// past the third is ever shown.
					onUpdateState (3, UIStateType.Hide);
					onUpdateState (4, UIStateType.Hide);
					onUpdateState (5, UIStateType.Hide);
					onUpdateState (9, UIStateType.Hide);
					onUpdateState (10, UIStateType.Hide);
					onUpdateState (11, UIStateType.Hide);
				}
			} else {
				onUpdateState (16, UIStateType.Hide);
				onUpdateState (15, UIStateType.Show);
			}

			// The monster side runs whether or not a pet was present.
			_MonsterIcon = result.monster.icon;

			// Monster attributes use child slots 6, 7 and 8 with markers 12, 13 and 14 under the
			// same count rule. They look up config by attribute type rather than by attribute id,
			// though they pass the same id field.
			if (result.monster_attribs.Count == 1) {
				onUpdateState (6, UIStateType.Show);
				onUpdateSonItem (6, UIFeaturePet.GetAdventureAttribConfigByAttrType (result.monster_attribs [0].id));
				onUpdateState (7, UIStateType.Hide);
				onUpdateState (8, UIStateType.Hide);
				if (result.monster_attribs [0].enable) {
					onUpdateState (12, UIStateType.Show);
				} else {
					onUpdateState (12, UIStateType.Hide);
				}
				onUpdateState (13, UIStateType.Hide);
				onUpdateState (14, UIStateType.Hide);
			} else if (result.monster_attribs.Count == 2) {
				onUpdateState (6, UIStateType.Show);
				onUpdateSonItem (6, UIFeaturePet.GetAdventureAttribConfigByAttrType (result.monster_attribs [0].id));
				onUpdateState (7, UIStateType.Show);
				onUpdateSonItem (7, UIFeaturePet.GetAdventureAttribConfigByAttrType (result.monster_attribs [1].id));
				onUpdateState (8, UIStateType.Hide);
				if (result.monster_attribs [0].enable) {
					onUpdateState (12, UIStateType.Show);
				} else {
					onUpdateState (12, UIStateType.Hide);
				}
				if (result.monster_attribs [1].enable) {
					onUpdateState (13, UIStateType.Show);
				} else {
					onUpdateState (13, UIStateType.Hide);
				}
				onUpdateState (14, UIStateType.Hide);
			} else if (result.monster_attribs.Count == 3) {
				onUpdateState (6, UIStateType.Show);
				onUpdateSonItem (6, UIFeaturePet.GetAdventureAttribConfigByAttrType (result.monster_attribs [0].id));
				onUpdateState (7, UIStateType.Show);
				onUpdateSonItem (7, UIFeaturePet.GetAdventureAttribConfigByAttrType (result.monster_attribs [1].id));
				onUpdateState (8, UIStateType.Show);
				onUpdateSonItem (8, UIFeaturePet.GetAdventureAttribConfigByAttrType (result.monster_attribs [2].id));
				if (result.monster_attribs [0].enable) {
					onUpdateState (12, UIStateType.Show);
				} else {
					onUpdateState (12, UIStateType.Hide);
				}
				if (result.monster_attribs [1].enable) {
					onUpdateState (13, UIStateType.Show);
				} else {
					onUpdateState (13, UIStateType.Hide);
				}
				if (result.monster_attribs [2].enable) {
					onUpdateState (14, UIStateType.Show);
				} else {
					onUpdateState (14, UIStateType.Hide);
				}
			} else {
			
				// Any other count, including zero, hides all six monster slots.
				onUpdateState (6, UIStateType.Hide);
				onUpdateState (7, UIStateType.Hide);
				onUpdateState (8, UIStateType.Hide);
				onUpdateState (12, UIStateType.Hide);
				onUpdateState (13, UIStateType.Hide);
				onUpdateState (14, UIStateType.Hide);
			}
		}

		/// <summary>
		/// 宠物列表
		/// </summary>
		public void AddPet ()
		{
			if (adventure_info == null) {
				return;
			}
			// The adventure id reaches the next panel through TD.val rather than through LoadUI,
			// whose argument here is a null string.
			TD.val ["PetAdventureId_InPetMain"] = adventure_info.id;
			UIHub.instance.LoadUI (UIPanelType.SelectMissionPet, (string)null);
		}
	}
}
