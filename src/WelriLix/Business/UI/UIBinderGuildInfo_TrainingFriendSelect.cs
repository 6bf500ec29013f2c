/*
 * Builds the list of guild members that can be picked as a training partner and starts the
 * training with the chosen one. OnStart requests the friend list. Init reads friends and guild
 * members from storage, then filters and orders them. Confirm needs the config id stored by a camp
 * type row under TrainID_TrainingFriendSelect and a non-null member id under
 * ID_ItemTrainingFriendSelect. When both are present it sends the start request; otherwise it
 * shows message 4385.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
namespace WelriLix.Business.UI
{
	public class UIBinderGuildInfo_TrainingFriendSelect : UIBinder
	{
		/// <summary>
		/// Created once per binder and never cleared; Init only inserts into it and appends to it.
		/// </summary>
		private List<guild_member_info> trainlist = new List<guild_member_info>();

		private character_info mychara;

		public UIBinderGuildInfo_TrainingFriendSelect(int uiPanelType, int instanceID)
			: base(uiPanelType, instanceID)
		{
		}

		private List<guild_member_info> _trainingFriendSelectList
		{
			set
			{
				onUpdateLst<guild_member_info>(1, value);
			}
		}

		public override void OnStart()
		{
			base.OnStart();
			onUpdateName.Invoke(3, DataParserHelper.getMessage(4314));
			onUpdateName.Invoke(2, DataParserHelper.getMessage(4015));
			onUpdateName.Invoke(4, DataParserHelper.getMessage(4937));
			Protocol_utility.FriendGetMyFriends();
		}

		public override void OnBtnClose()
		{
			base.OnBtnClose();
			UIHub.instance.CloseUI(insID);
		}

		public void Init()
		{
			List<character_info> myFriendCharaInfoLst = UIFeatureFriend.GetMyFriendCharaInfoLst();
			List<guild_member_info> guildmember = new List<guild_member_info>(DataStorage.Instance.my_guild_member_info_arr);
			system_unlock_config system_unlock_config = PrototypeStorage.Instance.dict_system_unlock_config[31];
			int minLevel = 30;
			guildmember.ForEach(delegate(guild_member_info i)
			{
				// The copied list holds the same member objects, so raw_level is reduced in place
				// on the stored members. For example, 2045 becomes 45.
				i.raw_level %= 1000;
			});
			mychara = DataStorage.Instance.my_character_info;
			for (int i = 0; i < guildmember.Count; i++)
			{
				// A member qualifies when it is not the player and its level is at most the
				// player's and at least 30. For example, player level 50 admits members from 30 to
				// 50.
				if (guildmember[i].character_id != mychara.id && guildmember[i].raw_level <= mychara.level && guildmember[i].raw_level >= minLevel)
				{
					// Friends are inserted at index 0, so they lead the list in reverse of their
					// guild order. Non-friends follow in guild order.
					if (myFriendCharaInfoLst.Find((character_info m) => m.id == guildmember[i].character_id) != null)
					{
						trainlist.Insert(0, guildmember[i]);
					}
					else
					{
						trainlist.Add(guildmember[i]);
					}
				}
			}
			// With no candidate, a placeholder is shown: character_id 0, level 30, message 3039
			// and item 1001101's icon. Selecting it stores id 0, which Confirm sends like any
			// other friend id.
			if (trainlist.Count == 0)
			{
				guild_member_info guild_member_info = new guild_member_info();
				guild_member_info.character_id = 0;
				guild_member_info.name = DataParserHelper.getMessage(3039);
				guild_member_info.raw_level = 30;
				guild_member_info.avatar = PrototypeStorage.Instance.dict_item_config[1001101].icon;
				trainlist.Add(guild_member_info);
			}
			_trainingFriendSelectList = trainlist;
		}

		public void Confirm()
		{
			if (!TD.val.ContainsKey("TrainID_TrainingFriendSelect"))
			{
				UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4385), 400f);
				return;
			}
			int trainId = (int)TD.val["TrainID_TrainingFriendSelect"];
			// A key set to null by deselecting a row counts as no selection.
			if (TD.val.ContainsKey("ID_ItemTrainingFriendSelect") && TD.val["ID_ItemTrainingFriendSelect"] != null)
			{
				int friendId = (int)TD.val["ID_ItemTrainingFriendSelect"];
				Protocol_guild.GuildTrainStart(trainId, friendId);
			}
			else
			{
				UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4385), 400f);
			}
		}
	}
}
