/*
 * Shows the result of a pet reroll using keys set by the refining panel. The _Refing entry picks
 * attribute or skill mode and is removed once read. The slot index in TD.val chooses which of the
 * pet's current entries to show beside it.
 */
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	/// <summary>
	/// 【洗练成功查看界面】
	/// </summary>
	public class UIBinderPetRefiningSuccess : UIBinder
	{
		public UIBinderPetRefiningSuccess(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
		{
		}

		private pet_info pet;

		private string _Title {
			set{ onUpdateTxt (1, value); }
		}

		private string _Makesure {
			set{ onUpdateTxt (8, value); }
		}

		public override void OnStart ()
		{
			base.OnStart ();
			_Title = DataParserHelper.getMessage (4521);
			_Makesure = DataParserHelper.getMessage (4015);

			if (TD.obj.ContainsKey ("PetRefining_InPetDetail")) {
				pet = (pet_info)TD.obj ["PetRefining_InPetDetail"];
			}

			// The attribute result takes precedence if both keys exist; removing the key at once
			// means a later open without a new reroll shows neither branch.
			if (TD.obj.ContainsKey ("RefiningSeekAttr_Refing")) {
				onUpdateState (5, UIStateType.Show);
				onUpdateState (2, UIStateType.Hide);
				pet_adventure_attrib_config _config=(pet_adventure_attrib_config)TD.obj["RefiningSeekAttr_Refing"];
				TD.obj.Remove ("RefiningSeekAttr_Refing");
				if (_config != null) {
					onUpdateSonItem (6, _config);
					List<pet_adventure_attrib_config>attrs =UIFeaturePet.GetPetAdventureAttrs (pet);
					// Item 6 shows the config recorded before the reroll, and item 7 shows
					// whatever entry the pet now has at the same index. The count check skips item
					// 7 if the index is out of range.
					if (attrs.Count > (int)TD.val ["RefiningSeekAttrOrSkill_Slot"]) {
						onUpdateSonItem (7, attrs [(int)TD.val ["RefiningSeekAttrOrSkill_Slot"]]);
					}
				}
			} else if (TD.obj.ContainsKey ("RefiningSeekSkill_Refing")) {
				onUpdateState (2, UIStateType.Show);
				onUpdateState (5, UIStateType.Hide);
				pet_adventure_skill_config _config=(pet_adventure_skill_config)TD.obj["RefiningSeekSkill_Refing"];
				TD.obj.Remove ("RefiningSeekSkill_Refing");
				if (_config != null) {
					onUpdateSonItem (3, _config);
					List<pet_adventure_skill_config>skills = UIFeaturePet.GetPetAdventureSkills (pet);
					if (skills.Count > (int)TD.val ["RefiningSeekAttrOrSkill_Slot"]) {
						onUpdateSonItem (4, skills [(int)TD.val ["RefiningSeekAttrOrSkill_Slot"]]);
					}
				}
			}
		}

		public override void OnBtnClose ()
		{
			base.OnBtnClose ();
			UIHub.instance.CloseUI (insID);
		}

	}
}
