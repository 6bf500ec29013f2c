/*
 * Fills a read-only pet detail card from a pet_info passed as info. OnStart writes two fixed title
 * texts from the message table, keeps the pet, then calls UpdatePetInfo. UpdatePetInfo pushes
 * name, quality, star, icon, level text, a max-level marker, the fight attribute line and a
 * special-trait child item into numbered UI slots. It reads the stored pet field, so it relies on
 * OnStart having run first.
 */
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public class UIBinderItemOtherPetInfo : UIBinder
	{
		private bool _IsMax;

		private pet_info pet;


		public UIBinderItemOtherPetInfo (int uiPanelType, int instanceID) : base (uiPanelType, instanceID)
		{

		}

		//宠物品质
		private string _Quality { set { onUpdateImg (1, value); } }

		//星级
		private string _Star { set { onUpdateImg (2, value); } }

		//宠物图像
		private string _Icon { set { onUpdateImg (3, value); } }

		//当前宠物是否是满级宠物
		private bool IsMax {
			get{ return _IsMax; }
			set { _IsMax = value; if (_IsMax) {onUpdateState (5, UIStateType.Show);} else {onUpdateState (5, UIStateType.Hide);} }
		}

		//战斗属性
		private string _FightAttrTitle { set { onUpdateTxt (6, value); } }
		private string _FightAttr { set { onUpdateTxt (7, value); } }

		//特性
		private string _FightSpecialTitle { set { onUpdateTxt (9, value); } }

		//宠物名字
		private string _PetName { set { onUpdateTxt (4, value); } }

		//“变身X级”，或 “X级”
		private string _LevelAndLevelTitle { set { onUpdateTxt (10, value); } }

		override public void OnStart (object info)
		{
			base.OnStart (info);
			_FightAttrTitle = DataParserHelper.getMessage (4212);
			_FightSpecialTitle = DataParserHelper.getMessage (4216);

			pet = info as pet_info;
			UpdatePetInfo ();
		}

		public void UpdatePetInfo ()
		{
			_PetName = pet.name;
			_Quality = UIFeatureCommon.GetPetQualityImg ((GameSystem.ItemSystem.ItemQualityType)pet.rare);
			_Star = UIFeatureCommon.GetStarIcon (pet.star);
			_Icon = UIFeaturePet.GetPetIcon (pet.pet_id);
			_LevelAndLevelTitle = DataParserHelper.getMessage (4227) + pet.level.ToString ();

			// The level cap depends on the awaken value: 0 compares against level_limit and 1
			// against level_max; any other awaken value leaves IsMax unassigned, so slot 5 is not
			// updated.
			if (pet.awaken == 0) {
				IsMax = pet.level >= PrototypeStorage.Instance.s_pet_awaken_setting.level_limit;
			} else if (pet.awaken == 1) {
				IsMax = pet.level >= PrototypeStorage.Instance.s_pet_awaken_setting.level_max;
			}
			pet_attrib_config FightAttr = UIFeaturePet.GetPetFightAttr (pet);
			if (FightAttr != null) {
				string tip = DataParserHelper.getMessage (4535);
				// Message 4535 carries a %num% placeholder, which is replaced with the attribute
				// value for the pet's rarity; the stat's display name is then put in front of it.
				tip = tip.Replace ("%num%", UIFeaturePet.GetPetAttrValue (FightAttr, pet.rare).ToString ());
				_FightAttr = GameSystem.ActorStatTypeDatabase.Instance.GetStatDisplayName ((GameSystem.ActorStatType)FightAttr.attrib_type) + tip;
			} else {
				_FightAttr = string.Empty;
			}
			pet_special_config FightSpecial = UIFeaturePet.GetPetFightSpecial (pet);
			if (FightSpecial != null) {
				// Child slot 8 is refreshed only when a special trait exists; otherwise slot 8 is
				// not touched.
				onUpdateSonItem (8, UIFeaturePet.GetPetFightSpecial (pet));
			}	
		}
	}
}
