/*
 * Binds the guild training camp main panel. OnStart sets name slot 5 to message 4314, registers a
 * feature marker under key 45 and requests the training result list. Refresh then fills the intro
 * text, the remaining-count text and a list of every training config. Refresh also writes
 * Surplus_TrainingMain into the shared TD.val table, and each camp type row reads it to decide
 * whether to show its element 7.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System.Collections.Generic;
namespace WelriLix.Business.UI
{
	public class UIBinderGuildFn_TrainingMain : UIBinder
	{
		private List<guild_train_config> trainlist;

		private string _NewKey = "45";

		public UIBinderGuildFn_TrainingMain(int uiPanelType, int instanceID)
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

		private string _surplus_num
		{
			set
			{
				onUpdateTxt.Invoke(2, value);
			}
		}

		private List<guild_train_config> _trainingCampTypeList
		{
			set
			{
				onUpdateLst<guild_train_config>(3, value);
			}
		}

		public override void OnStart()
		{
			base.OnStart();
			onUpdateName.Invoke(5, DataParserHelper.getMessage(4314));
			UIFeatureNew.instance.Add(_NewKey, insID, 4, false);
			Protocol_guild.GuildTrainGetResultList();
		}

		public override void OnBtnClose()
		{
			base.OnBtnClose();
			UIHub.instance.CloseUI(insID);
		}

		public override void OnEnd()
		{
			base.OnEnd();
			UIFeatureNew.instance.Remove(_NewKey, insID, 4, false);
		}

		public void Refresh()
		{
			_introduce = DataParserHelper.getMessage(9006);
			int maxtraincount = PrototypeStorage.Instance.s_guild_setting.train_count;
			int mytraincount = DataStorage.Instance.my_character_daily_info.guild_training_count;
			// The flag is 11 only when the used count equals the maximum and 0 otherwise. For
			// example, max 3 and used 3 gives 11.
			if (mytraincount == maxtraincount)
			{
				TD.val["Surplus_TrainingMain"] = 11;
			}
			else
			{
				TD.val["Surplus_TrainingMain"] = 0;
			}
			// %num1% gets the remaining count and %num2% the maximum. For example, max 3 and used
			// 1 gives 2 and 3.
			string text = DataParserHelper.getMessage(3044);
			text = text.Replace("%num1%", (maxtraincount - mytraincount).ToString());
			text = text.Replace("%num2%", maxtraincount.ToString());
			_surplus_num = text;
			trainlist = new List<guild_train_config>(PrototypeStorage.Instance.dict_guild_train_config.Values);
			_trainingCampTypeList = trainlist;
		}
	}
}
