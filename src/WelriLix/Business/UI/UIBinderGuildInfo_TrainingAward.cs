/*
 * Lists the player's training awards from my_guild_train_award_info_arr and preselects the first
 * one: its id goes into TD.val under TrainID_TrainingAward and list focus moves to index 0.
 * Toggling a row overwrites that key. Confirm requests the award for whatever id the key holds,
 * and does nothing if the key was never set.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
namespace WelriLix.Business.UI
{
	public class UIBinderGuildInfo_TrainingAward : UIBinder
	{
		public UIBinderGuildInfo_TrainingAward(int uiPanelType, int instanceID)
			: base(uiPanelType, instanceID)
		{
		}

		private List<guild_train_award_info> _trainingAwardList
		{
			set
			{
				onUpdateLst<guild_train_award_info>(1, value);
			}
		}

		public override void OnStart()
		{
			base.OnStart();
			onUpdateName.Invoke(3, DataParserHelper.getMessage(4314));
			onUpdateName.Invoke(2, DataParserHelper.getMessage(4015));
			onUpdateName.Invoke(4, DataParserHelper.getMessage(4936));
			List<guild_train_award_info> myGuildTrainAwardInfoArr = DataStorage.Instance.my_guild_train_award_info_arr;
			_trainingAwardList = myGuildTrainAwardInfoArr;
			if (myGuildTrainAwardInfoArr.Count > 0)
			{
				TD.val["TrainID_TrainingAward"] = myGuildTrainAwardInfoArr[0].id;
				onUpdateLstFocus.Invoke(1, 0);
			}
		}

		public override void OnBtnClose()
		{
			base.OnBtnClose();
			UIHub.instance.CloseUI(insID);
		}

		public void Confirm()
		{
			if (TD.val.ContainsKey("TrainID_TrainingAward"))
			{
				int id = (int)TD.val["TrainID_TrainingAward"];
				Protocol_guild.GuildTrainGetAward(id);
			}
		}
	}
}
