/*
 * Shows one guild member in the training partner list and keeps the selection to a single row.
 * Toggling a row on stores its character_id in TD.val under ID_ItemTrainingFriendSelect and
 * switches off every other row of the same panel type. Toggling it off sets that key to null.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
namespace WelriLix.Business.UI
{
	public class UIBinderGuildInfo_ItemTrainingFriendSelect : UIBinder
	{
		private guild_member_info guildmember;

		private bool _isSelect;

		public UIBinderGuildInfo_ItemTrainingFriendSelect(int uiPanelType, int instanceID)
			: base(uiPanelType, instanceID)
		{
		}

		private string _avatar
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

		private string _reborn
		{
			set
			{
				onUpdateImg.Invoke(5, value);
			}
		}

		public override void OnStart(object info)
		{
			base.OnStart(info);
			_isSelect = false;
			guildmember = info as guild_member_info;
			onUpdateState.Invoke(2, UIStateType.Hide);
			if (guildmember.is_vip == 1)
			{
				onUpdateState.Invoke(2, UIStateType.Show);
			}
			_avatar = guildmember.avatar;
			// raw_level is shown as stored here, with no % 1000 applied.
			_level = DataParserHelper.getMessage(4227) + guildmember.raw_level;
			_name = guildmember.name;
			_reborn = UIFeatureCommon.GetReBornIcon(guildmember.reborn);
		}

		public void Toggle()
		{
			_isSelect = !_isSelect;
			if (_isSelect)
			{
				TD.val["ID_ItemTrainingFriendSelect"] = guildmember.character_id;
			}
			else
			{
				TD.val["ID_ItemTrainingFriendSelect"] = null;
			}
			onUpdateToggle.Invoke(6, _isSelect);
			RefreshOtherToggle();
		}

		/// <summary>
		/// Sets only the local state and toggle element, without touching TD.val or other rows, so
		/// RefreshOtherToggle can clear its peers without recursing.
		/// </summary>
		public void Toggle(bool isSelect)
		{
			_isSelect = isSelect;
			onUpdateToggle.Invoke(6, isSelect);
		}

		public void RefreshOtherToggle()
		{
			// Every binder of this panel type whose insID differs from this one is switched off.
			UIHub.instance.GetBinders<UIBinderGuildInfo_ItemTrainingFriendSelect>(UIPanelType.GuildInfo_ItemTrainingFriendSelect).ForEach(delegate(UIBinderGuildInfo_ItemTrainingFriendSelect i)
			{
				if (i.insID != insID)
				{
					i.Toggle(false);
				}
			});
		}
	}
}
