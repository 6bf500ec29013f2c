/*
 * Binds the panel for the training in progress, reading only the first entry of
 * my_guild_train_info_arr. OnStart registers markers under keys 45 and 53, fills the intro, the
 * training icon and both participants, and requests the result list. It then calls TrainingState
 * to show either the in-progress text or the reward breakdown. While not complete, OnUpdate
 * computes the end time and refreshes the countdown. Once the isOutDate check returns false, it
 * sets iscomplete and reruns OnStart to redraw. Award commits the current train_id, and ShowAward
 * opens the award panel.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
namespace WelriLix.Business.UI
{
	public class UIBinderGuildInfo_Training : UIBinder
	{
		/// <summary>
		/// Holds the shared DataStorage list. Only index 0 is read, so the list needs at least one
		/// entry before OnStart.
		/// </summary>
		private List<guild_train_info> traininfo;

		/// <summary>
		/// Starts false and is set only in OnUpdate. Nothing resets it.
		/// </summary>
		private bool iscomplete;

		private string _NewKey = "45";

		private string _CompleteKey = "53";

		public UIBinderGuildInfo_Training(int uiPanelType, int instanceID)
			: base(uiPanelType, instanceID)
		{
		}

		private string _introduce
		{
			set
			{
				onUpdateTxt.Invoke(1, value);
			}
		}

		private string _trainType
		{
			set
			{
				onUpdateImg.Invoke(2, value);
			}
		}

		private string _training
		{
			set
			{
				onUpdateTxt.Invoke(3, value);
			}
		}

		private string _myAvator
		{
			set
			{
				onUpdateImg.Invoke(4, value);
			}
		}

		private string _myName
		{
			set
			{
				onUpdateTxt.Invoke(5, value);
			}
		}

		private string _otherAvator
		{
			set
			{
				onUpdateImg.Invoke(6, value);
			}
		}

		private string _otherName
		{
			set
			{
				onUpdateTxt.Invoke(7, value);
			}
		}

		private string _surplusTime
		{
			set
			{
				onUpdateTxt.Invoke(8, value);
			}
		}

		private string _active
		{
			set
			{
				onUpdateTxt.Invoke(9, value);
			}
		}

		private string _contribution
		{
			set
			{
				onUpdateTxt.Invoke(10, value);
			}
		}

		private string _experience
		{
			set
			{
				onUpdateTxt.Invoke(11, value);
			}
		}

		private string _training_type
		{
			set
			{
				onUpdateTxt.Invoke(13, value);
			}
		}

		public override void OnStart()
		{
			base.OnStart();
			UIFeatureNew.instance.Add(_NewKey, insID, 16, false);
			UIFeatureNew.instance.Add(_CompleteKey, insID, 19, false);
			onUpdateName.Invoke(14, DataParserHelper.getMessage(4314));
			onUpdateName.Invoke(12, DataParserHelper.getMessage(4507));
			traininfo = DataStorage.Instance.my_guild_train_info_arr;
			guild_member_info guildMember = UIFeatureGuild.GetGuildMember(traininfo[0].character_id);
			guild_member_info guildMember2 = UIFeatureGuild.GetGuildMember(traininfo[0].friend_id);
			_introduce = DataParserHelper.getMessage(9007);
			_trainType = UIFeatureGuild.GetTrainTypeIcon(traininfo[0].train_id);
			_myAvator = guildMember.avatar;
			_myName = guildMember.name;
			// With no partner member, item 1001101's icon and message 3039 stand in. This matches
			// the placeholder, with character_id 0, that the friend-select panel builds.
			if (guildMember2 != null)
			{
				_otherAvator = guildMember2.avatar;
				_otherName = guildMember2.name;
			}
			else
			{
				_otherAvator = PrototypeStorage.Instance.dict_item_config[1001101].icon;
				_otherName = DataParserHelper.getMessage(3039);
			}
			// The result list is requested every time OnStart runs, including the rerun on
			// completion.
			Protocol_guild.GuildTrainGetResultList();
			TrainingState();
		}

		public override void OnBtnClose()
		{
			base.OnBtnClose();
			UIHub.instance.CloseUI(insID);
			UIFeatureNew.instance.Remove(_NewKey, insID, 16, false);
		}

		private void TrainingState()
		{
			// Resets to the in-progress layout first (17 shown, 9 to 12 hidden). The completed
			// branch then flips these and also shows 18.
			onUpdateState.Invoke(17, UIStateType.Show);
			onUpdateState.Invoke(9, UIStateType.Hide);
			onUpdateState.Invoke(10, UIStateType.Hide);
			onUpdateState.Invoke(11, UIStateType.Hide);
			onUpdateState.Invoke(12, UIStateType.Hide);
			List<guild_train_config> list = new List<guild_train_config>(PrototypeStorage.Instance.dict_guild_train_config.Values);
			// The config is matched by difficult equal to the record's train_id. _training_type
			// below then reads message 3200 + difficult, for example 3202 for difficult 2.
			guild_train_config guild_train_config = list.Find((guild_train_config i) => i.difficult == traininfo[0].train_id);
			if (iscomplete)
			{
				_training = DataParserHelper.getMessage(3018);
				onUpdateState.Invoke(17, UIStateType.Hide);
				onUpdateState.Invoke(9, UIStateType.Show);
				onUpdateState.Invoke(10, UIStateType.Show);
				onUpdateState.Invoke(11, UIStateType.Show);
				onUpdateState.Invoke(12, UIStateType.Show);
				onUpdateState.Invoke(18, UIStateType.Show);
				int contributionBonus = 0;
				// The training-exp tech level feeds only the bonus text appended to the experience
				// line.
				int myGuildTech = UIFeatureGuild.GetMyGuildTech(ENUM_GUILD_TECH.ENUM_GUILD_TECH_GUILD_TECH_TRAIN_EXP);
				string contributionBonusText = string.Empty;
				string techBonusText = string.Empty;
				string bonusMessage = DataParserHelper.getMessage(3019);
				// contributionBonus is always 0, so only the tech bonus text can appear.
				if (contributionBonus > 0)
				{
					contributionBonusText = bonusMessage.Replace("%num%", contributionBonus.ToString());
				}
				if (myGuildTech > 0)
				{
					techBonusText = bonusMessage.Replace("%num%", myGuildTech.ToString());
				}
				string message = DataParserHelper.getMessage(3020);
				_active = message.Replace("%num%", guild_train_config.guild_activity.ToString());
				message = DataParserHelper.getMessage(3007);
				// The + joins an int and a string, so the result is the number followed by the
				// bonus text rather than a sum. For example, contribution 50 with an empty bonus
				// gives "50".
				_contribution = message.Replace("%num%", (guild_train_config.contribution + contributionBonusText).ToString());
				int stage = DataStorage.Instance.my_character_info.stage;
				// Experience is the current stage's exp times stage_loot, for example 200 × 3 =
				// 600. Any tech bonus text is then appended after the number as text.
				int stageExp = PrototypeStorage.Instance.dict_stage_config[stage].exp * guild_train_config.stage_loot;
				message = DataParserHelper.getMessage(3023);
				_experience = message.Replace("%num%", (stageExp + techBonusText).ToString());
			}
			else
			{
				_training = DataParserHelper.getMessage(3022);
			}
			_training_type = DataParserHelper.getMessage(3200 + guild_train_config.difficult);
		}

		public override void OnUpdate()
		{
			base.OnUpdate();
			if (traininfo != null && !iscomplete)
			{
				// start_time is parsed from a string and duration is added in minutes. For
				// example, 10:00 plus 90 gives 11:30.
				System.DateTime t = System.DateTime.Parse(traininfo[0].start_time).AddMinutes(traininfo[0].duration);
				if (!UIFeatureCommon.isOutDate(TimeManager.Now, t))
				{
					iscomplete = true;
					// Rerunning OnStart makes TrainingState take the completed branch. The return
					// skips the countdown text for this update.
					OnStart();
					return;
				}
				System.TimeSpan leftTime = UIFeatureCommon.GetLeftTime(t);
				string text = DataParserHelper.getMessage(3017);
				// Only Hours, Minutes and Seconds are formatted, so whole days are not shown. For
				// example, 1h 5m 9s shows as 01:05:09.
				text = text.Replace("%num%", string.Format("{0:D2}:{1:D2}:{2:D2}", leftTime.Hours, leftTime.Minutes, leftTime.Seconds));
				_surplusTime = DataParserHelper.getMessage(3016) + text;
			}
		}

		public void Award()
		{
			// Commits using the train_id of the first record.
			Protocol_guild.GuildTrainCommit(traininfo[0].train_id);
		}

		public void ShowAward()
		{
			UIHub.instance.LoadUI(UIPanelType.GuildInfo_TrainingAward);
		}
	}
}
