/*
 * Fills one training type card from a guild_train_config and lets the player start that training.
 * OnStart shows the duration and the activity, contribution, experience and guild money rewards,
 * and picks one of three difficulty markers. It takes the money cost from the config's cost
 * string. It shows element 7 when the main panel flagged the daily limit through
 * Surplus_TrainingMain. Practice checks the cost, stores the config id in TD.val under
 * TrainID_TrainingFriendSelect and opens the partner selection panel, whose Confirm reads that id.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
namespace WelriLix.Business.UI
{
	public class UIBinderItemGuildTrainingCamp_Type : UIBinder
	{
		private guild_train_config trainconfig;

		/// <summary>
		/// Holds the cost string after its first two characters. It starts as "0", so Practice can
		/// parse a number even before OnStart.
		/// </summary>
		private string cost = "0";

		public UIBinderItemGuildTrainingCamp_Type(int uiPanelType, int instanceID)
			: base(uiPanelType, instanceID)
		{
		}

		private string _typeicon
		{
			set
			{
				onUpdateImg.Invoke(1, value);
			}
		}

		private string _practice_time
		{
			set
			{
				onUpdateTxt.Invoke(2, value);
			}
		}

		private string _active_add
		{
			set
			{
				onUpdateTxt.Invoke(3, value);
			}
		}

		private string _contribution_add
		{
			set
			{
				onUpdateTxt.Invoke(4, value);
			}
		}

		private string _experience_add
		{
			set
			{
				onUpdateTxt.Invoke(5, value);
			}
		}

		private string _money
		{
			set
			{
				onUpdateTxt.Invoke(6, value);
			}
		}

		private string _guildmoney
		{
			set
			{
				onUpdateTxt.Invoke(13, value);
			}
		}

		private string _training_type
		{
			set
			{
				onUpdateTxt.Invoke(9, value);
			}
		}

		public override void OnStart(object info)
		{
			base.OnStart(info);
			onUpdateName.Invoke(12, DataParserHelper.getMessage(4938));
			trainconfig = info as guild_train_config;
			string durationText = DataParserHelper.getMessage(3017);
			// Integer division drops the leftover minutes. For example, duration 90 shows 1 and
			// 150 shows 2.
			int hours = trainconfig.duration / 60;
			durationText = durationText.Replace("%num%", hours.ToString());
			_practice_time = DataParserHelper.getMessage(3021).Replace("%num%", durationText);
			string message = DataParserHelper.getMessage(3020);
			_active_add = message.Replace("%num%", trainconfig.guild_activity.ToString());
			_training_type = DataParserHelper.getMessage(3200 + trainconfig.difficult);
			// Only difficult values 1, 2 and 3 set markers 8, 10 and 11. Any other value leaves
			// them unchanged.
			switch (trainconfig.difficult)
			{
			case 1:
				onUpdateState_ShowOrHide.Invoke(8, true);
				onUpdateState_ShowOrHide.Invoke(10, false);
				onUpdateState_ShowOrHide.Invoke(11, false);
				break;
			case 2:
				onUpdateState_ShowOrHide.Invoke(8, false);
				onUpdateState_ShowOrHide.Invoke(10, true);
				onUpdateState_ShowOrHide.Invoke(11, false);
				break;
			case 3:
				onUpdateState_ShowOrHide.Invoke(8, false);
				onUpdateState_ShowOrHide.Invoke(10, false);
				onUpdateState_ShowOrHide.Invoke(11, true);
				break;
			}
			int contributionBonus = 0;
			int myGuildTech = UIFeatureGuild.GetMyGuildTech(ENUM_GUILD_TECH.ENUM_GUILD_TECH_GUILD_TECH_TRAIN_EXP);
			string contributionBonusText = string.Empty;
			string techBonusText = string.Empty;
			string bonusMessage = DataParserHelper.getMessage(3019);
			// contributionBonus is always 0, so this bonus text stays empty.
			if (contributionBonus > 0)
			{
				contributionBonusText = bonusMessage.Replace("%num%", contributionBonus.ToString());
			}
			if (myGuildTech > 0)
			{
				techBonusText = bonusMessage.Replace("%num%", myGuildTech.ToString());
			}
			message = DataParserHelper.getMessage(3007);
			// The contribution is followed by the bonus text as a string. Since the bonus is empty
			// here, the line shows just the contribution, for example 50.
			_contribution_add = message.Replace("%num%", (trainconfig.contribution + contributionBonusText).ToString());
			int stage = DataStorage.Instance.my_character_info.stage;
			// Experience is the current stage's exp times stage_loot, with the tech bonus text
			// appended. For example, exp 200, stage_loot 3 and tech level 10 give 600 followed by
			// message 3019 filled with 10.
			int stageExp = PrototypeStorage.Instance.dict_stage_config[stage].exp * trainconfig.stage_loot;
			message = DataParserHelper.getMessage(3023);
			_experience_add = message.Replace("%num%", (stageExp + techBonusText).ToString());
			// Drops the first two characters of the cost string. For example, a five-character
			// cost keeps its last three characters, which Practice later parses as an int.
			cost = trainconfig.cost.Substring(2, trainconfig.cost.Length - 2);
			_money = cost;
			_guildmoney = DataParserHelper.getMessage(4885).Replace("%num%", trainconfig.guild_money.ToString());
			onUpdateState.Invoke(7, UIStateType.Hide);
			// The key may be absent if Refresh has not run on the main panel; only the value 11
			// shows element 7.
			if (TD.val.ContainsKey("Surplus_TrainingMain") && (int)TD.val["Surplus_TrainingMain"] == 11)
			{
				onUpdateState.Invoke(7, UIStateType.Show);
			}
		}

		public void Practice()
		{
			AudioManager.Instance.Skip_Default_Button_Sound = true;
			// On failure nothing is stored and no panel opens, only the fail sound plays.
			if (!UIFeatureCommon.CheckCostMoneyEnough(2, int.Parse(cost)))
			{
				AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
				return;
			}
			// The id is stored before LoadUI so that the friend-select panel's Confirm finds it.
			TD.val["TrainID_TrainingFriendSelect"] = trainconfig.id;
			UIHub.instance.LoadUI(UIPanelType.GuildInfo_TrainingFriendSelect);
			AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
		}
	}
}
