/*
 * Shows one pet master skill (cooperation skill) that the detail panel hands over through TD.obj:
 * its icon, description, cooldown text, the careers it pairs with and a reminder line. The key is
 * removed once read. If the key is absent on start, no field is filled.
 */
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	/// <summary>
	/// 【宠物详细配置能力查看界面】
	/// </summary>
	public class UIBinderPetFitSkill : UIBinder
	{
		private pet_master_skill_config skill;

		public UIBinderPetFitSkill(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
		{
		}

		/// <summary>
		/// 配合技能配置表里的图标
		/// </summary>
		private string _Icon {
			set{ onUpdateImg (1, value); }
		}

		/// <summary>
		/// 描述属性
		/// </summary>
		private string _Des {
			set{ onUpdateTxt (2, value); }
		}

		/// <summary>
		/// 冷却
		/// </summary>
		private float _CoolDownTime {
			set { 
				string temp = DataParserHelper.getMessage (4086);
				temp = temp.Replace ("%num%", value.ToString ());
				onUpdateTxt (3, temp);
			}
		}

		/// <summary>
		/// 配合侠客
		/// </summary>
		private string _MatchCareer {
			set{ onUpdateTxt (4, value); }
		}

		/// <summary>
		/// 提醒
		/// </summary>
		private string _Remind {
			set{ onUpdateTxt (5, value); }
		}

		/// <summary>
		/// 技能名字
		/// </summary>
		private string _Name {
			set{ onUpdateTxt (6, value); }
		}

		public override void OnStart ()
		{
			base.OnStart ();
			if (TD.obj.ContainsKey ("PetFitSkill_InPetDetail")) {
				skill = (pet_master_skill_config)TD.obj ["PetFitSkill_InPetDetail"];
				_Icon = skill.icon;
				_Des = skill.descripition;

				_CoolDownTime = 9;
				// The career field is a comma-separated list of ids. For example, "1,2,3" gives
				// career(1)+sep+career(2)+sep+career(3), where sep is message 4085, and a single
				// id gives just its name. int.Parse throws on any entry that is not a number.
				string[] _Careers = skill.career.Split (',');
				string _Temp = string.Empty;
				if (_Careers.Length == 1) {
					_Temp += UIFeatureCommon.GetCareer (int.Parse (_Careers [0]));
				} else if (_Careers.Length > 1) {
					for (int i = 0; i < _Careers.Length - 1; i++) {
						_Temp = _Temp + UIFeatureCommon.GetCareer (int.Parse (_Careers [i])) + DataParserHelper.getMessage (4085);
					}
					_Temp += UIFeatureCommon.GetCareer (int.Parse (_Careers [_Careers.Length - 1]));
				}

				_MatchCareer = DataParserHelper.getMessage (4087) + _Temp;
				_Remind = DataParserHelper.getMessage (4088);

				// The entry is consumed here, so another open needs a fresh write from ToFitSKill.
				TD.obj.Remove ("PetFitSkill_InPetDetail");
			}

		}

		public override void OnBtnClose ()
		{
			base.OnBtnClose ();
			UIHub.instance.CloseUI (insID);
		}


	}
}
