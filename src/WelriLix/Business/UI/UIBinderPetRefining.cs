/*
 * Runs the pet refining (reroll) panel. On start it reads the pet from TD.obj and picks a reroll
 * target: the pet's first adventure attribute if it has one, otherwise its first adventure skill.
 * DoRefining finds that target's index, stores it with the picked config for the success panel,
 * and sends a reroll request. PetReroll opens the success panel on code 0 and refreshes. OnEnd
 * clears the shared keys this panel owns.
 */
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	/// <summary>
	/// 【洗练界面】
	/// </summary>
	public class UIBinderPetRefining : UIBinder
	{
		public UIBinderPetRefining(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
		{
		}

		private pet_info pet;

		/// <summary>
		/// 洗练描述
		/// </summary>
		private string _Des {
			set{ onUpdateTxt (2, value); }
		}

		/// <summary>
		/// 洗练按钮
		/// </summary>
		private string _Refining {
			set{ onUpdateTxt (3, value); }
		}

		/// <summary>
		/// 洗练所需砖石数量
		/// </summary>
		private int _RefiningNeedCount {
			set{ onUpdateTxt (4, value.ToString()); }
		}

		/// <summary>
		/// 寻找属性
		/// </summary>
		private string _SeekAttr {
			set{ onUpdateTxt (5, value); }
		}

		/// <summary>
		/// 寻找技能
		/// </summary>
		private string _SeekSkill {
			set{ onUpdateTxt (6, value); }
		}

		public override void OnStart ()
		{
			base.OnStart ();
			_Refining = DataParserHelper.getMessage (4090);
			_Des = DataParserHelper.getMessage (4089);
			_SeekAttr = DataParserHelper.getMessage (4091);
			_SeekSkill = DataParserHelper.getMessage (4092);
			// The diamond cost is a global setting, not a per-pet value.
			_RefiningNeedCount = PrototypeStorage.Instance.s_pet_adventure_setting.reroll_price;
			if (TD.obj.ContainsKey ("PetRefining_InPetDetail")) {
				pet = (pet_info)TD.obj ["PetRefining_InPetDetail"];
			}

			if (pet == null) {
				return;
			}

			UpdatePet ();
		}

		public override void OnBtnClose ()
		{
			base.OnBtnClose ();
			UIHub.instance.CloseUI (insID);
		}

		public void UpdatePet () {
			// The pet is replaced by its latest data, so the pet field must be set before this
			// call.
			pet = UIFeaturePet.GetPetInfoByPetId (pet.pet_id);
			List<pet_adventure_attrib_config> attrs = UIFeaturePet.GetPetAdventureAttrs (pet);
			// Attributes take priority; a skill target is stored only when the pet has no
			// attributes.
			if (attrs.Count > 0) {
				TD.obj ["RefiningSeekAttr"] = attrs [0];
			} else { 
				List<pet_adventure_skill_config> skills = UIFeaturePet.GetPetAdventureSkills (pet);
				if (skills.Count > 0) {
					TD.obj ["RefiningSeekSkill"] = skills [0];
				} 
			}
			onUpdateSonItem (1, pet);
		}

		public void DoRefining () {
			if (TD.obj.ContainsKey ("RefiningSeekAttr")) {
				AudioManager.Instance.Skip_Default_Button_Sound =true;
				// Only attribute rerolls check the diamond balance here; skill rerolls are sent
				// without this check.
				if (GameSystem.PlayerManager.Instance.CurrencyMgr.GetCurrency (GameSystem.CurrencyType.Diamond).Stack >= PrototypeStorage.Instance.s_pet_adventure_setting.reroll_price) {
					pet_adventure_attrib_config _config = (pet_adventure_attrib_config)TD.obj ["RefiningSeekAttr"];
					if (_config != null) {
						List<pet_adventure_attrib_config> attrs = UIFeaturePet.GetPetAdventureAttrs (pet);
						for (int i = 0; i < attrs.Count; i++) {
							// Matching uses ==, so the stored config must be one of the objects
							// returned by the lookup. The server slot is 1-based: index 0 is sent
							// as slot 1, with type 1 for an attribute and 2 for a skill.
							if (attrs [i] == _config) {
								TD.obj ["RefiningSeekAttr_Refing"] = attrs [i];
								TD.val ["RefiningSeekAttrOrSkill_Slot"] = i;
								Protocol_character.PetReroll (pet.pet_id, 1, i + 1);
								AudioManager.Instance.PlayUISE (UIFmodEventEnum.UI_FMODEVENT_TOUCH);
								break;
							}
						}
					}
				} else {
					AudioManager.Instance.PlayUISE (UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
					UIFeatureCommon.CheckCostMoneyEnough (2, PrototypeStorage.Instance.s_pet_adventure_setting.reroll_price);
				}
			} else if (TD.obj.ContainsKey ("RefiningSeekSkill")) {
				AudioManager.Instance.Skip_Default_Button_Sound =true;
				pet_adventure_skill_config _config = (pet_adventure_skill_config)TD.obj ["RefiningSeekSkill"];
				if (_config != null) {
					List<pet_adventure_skill_config> skills = UIFeaturePet.GetPetAdventureSkills (pet);
					for (int i = 0; i < skills.Count; i++) {
						if (skills [i] == _config) {
							AudioManager.Instance.PlayUISE (UIFmodEventEnum.UI_FMODEVENT_TOUCH);
							TD.val ["RefiningSeekAttrOrSkill_Slot"] = i;
							TD.obj ["RefiningSeekSkill_Refing"] = skills [i];
							Protocol_character.PetReroll (pet.pet_id, 2, i + 1);
							break;
						}
					} 
				}
			}
		}

		/// <summary>
		/// On success the success panel is loaded first, then the pet and target are refreshed.
		/// </summary>
		public void PetReroll (int errorcode) {
			if (errorcode == 0) {
				UIHub.instance.LoadUI (UIPanelType.PetRefiningSuccess);
				UpdatePet ();
			}
		}

		public override void OnEnd ()
		{
			base.OnEnd ();
			if (TD.obj.ContainsKey ("RefiningSeekAttr")) {
				TD.obj.Remove ("RefiningSeekAttr");
			}

			if (TD.obj.ContainsKey ("RefiningSeekSkill")) {
				TD.obj.Remove ("RefiningSeekSkill");
			}

			if (TD.val.ContainsKey ("RefiningSeekAttrOrSkill_Slot")) {
				TD.val.Remove("RefiningSeekAttrOrSkill_Slot");
			}

			if (TD.obj.ContainsKey ("PetRefining_InPetDetail")) {
				TD.obj.Remove ("PetRefining_InPetDetail");
			}
		}
	}
}
