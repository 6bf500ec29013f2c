/*
 * Fills one row of the training award list from a guild_train_award_info. When the partner member
 * is found, the row shows that member's VIP marker, avatar, level, name, career and title. The
 * money and experience amounts come from the award's friend_loot string. Toggling the row stores
 * its award id in TD.val under TrainID_TrainingAward, and the award panel's Confirm sends that id.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
namespace WelriLix.Business.UI
{
	public class UIBinderGuildInfo_ItemTrainingAward : UIBinder
	{
		private guild_train_award_info awardinfo;

		public UIBinderGuildInfo_ItemTrainingAward(int uiPanelType, int instanceID)
			: base(uiPanelType, instanceID)
		{
		}

		private string _avator
		{
			set
			{
				onUpdateImg.Invoke(1, value);
			}
		}

		private string _level
		{
			set
			{
				onUpdateTxt.Invoke(3, value);
			}
		}

		private string _name
		{
			set
			{
				onUpdateTxt.Invoke(4, value);
			}
		}

		private string _career
		{
			set
			{
				onUpdateTxt.Invoke(5, value);
			}
		}

		private string _experience
		{
			set
			{
				onUpdateTxt.Invoke(6, value);
			}
		}

		private string _money
		{
			set
			{
				onUpdateTxt.Invoke(7, value);
			}
		}

		private string _title
		{
			set
			{
				onUpdateTxt.Invoke(8, value);
			}
		}

		public override void OnStart(object info)
		{
			base.OnStart(info);
			onUpdateTxt.Invoke(9, DataParserHelper.getMessage(4334));
			awardinfo = info as guild_train_award_info;
			// A character no longer in the guild has no member entry; its member fields are
			// skipped.
			guild_member_info guildMember = UIFeatureGuild.GetGuildMember(awardinfo.character_id);
			// The VIP marker is hidden first and shown only for an existing member with is_vip 1,
			// so it ends up hidden in every other case.
			onUpdateState.Invoke(2, UIStateType.Hide);
			if (guildMember != null && guildMember.is_vip == 1)
			{
				onUpdateState.Invoke(2, UIStateType.Show);
			}
			if (guildMember != null)
			{
				_title = DataParserHelper.getMessage(3025).Replace("%num%", guildMember.name) + DataParserHelper.getMessage(3024) + UIFeatureGuild.GetTrainType(awardinfo.train_id);
				_avator = guildMember.avatar;
				// raw_level % 1000 keeps the last three digits. For example, 2045 shows as 45.
				_level = DataParserHelper.getMessage(4227) + guildMember.raw_level % 1000;
				_name = guildMember.name;
				_career = UIFeatureCommon.GetCareer(guildMember.career);
			}
			// friend_loot is parsed into id/num pairs. Ids 3103 and 3106 select the money and
			// experience entries, and each is multiplied by the condition value of the same id.
			// For example, num 2 with condition value 500 shows 1000.
			List<id_and_num> idAndNumsFromString = DataParserHelper.getIdAndNumsFromString(awardinfo.friend_loot);
			int conditionValue = DataGetHelper.GetConditionValue(3103);
			int conditionValue2 = DataGetHelper.GetConditionValue(3106);
			id_and_num id_and_num = idAndNumsFromString.Find((id_and_num i) => i.id == 3103);
			id_and_num id_and_num2 = idAndNumsFromString.Find((id_and_num i) => i.id == 3106);
			if (id_and_num != null)
			{
				_money = DataParserHelper.getMessage(4357) + conditionValue * id_and_num.num;
			}
			else
			{
				// A missing money entry hides its text slot instead of showing zero.
				onUpdateState_ShowOrHide.Invoke(7, false);
			}
			if (id_and_num2 != null)
			{
				_experience = DataParserHelper.getMessage(4357) + conditionValue2 * id_and_num2.num;
			}
			else
			{
				onUpdateState_ShowOrHide.Invoke(6, false);
			}
		}

		/// <summary>
		/// The isSelect argument is ignored, so any toggle event records this row's award id.
		/// </summary>
		public void Toggle(bool isSelect)
		{
			TD.val["TrainID_TrainingAward"] = awardinfo.id;
		}
	}
}
