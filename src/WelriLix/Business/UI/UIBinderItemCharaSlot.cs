/*
 * Binds one row of the character list. OnStart takes a PlayerSlot as info and asks
 * UIFeatureAccount whether this list index is unlocked. An unlocked row shows either the player's
 * sub-item or the empty-slot caption 4594; a locked row shows the lock text and disables element
 * 4. Selected ignores locked rows, starts creation for empty rows, and broadcasts the index for
 * occupied rows.
 */
using UnityEngine;

using GameSystem;
using WelriLix.Business;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
	/// <summary>
	/// 绑定 登录チャラクター確認 选择角色界面 界面
	/// </summary>
	public class UIBinderItemCharaSlot : UIBinder
	{
		public UIBinderItemCharaSlot(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
		{
			
		}
	
		#region 界面上的ui
		private string _lockDesc { set { onUpdateTxt(2, value); } } 
		#endregion
		
		PlayerSlot _slot;
		bool isUnlock;
		string lockDes;
		
		public override void OnStart(object info)
		{
			base.OnStart(info);
			// Element 5 is hidden first and shown again only for an unlocked empty slot.
			onUpdateState(5, UIStateType.Hide);
			this._slot = info as PlayerSlot;
			
			// cond.first tells whether the slot is unlocked; cond.second is the lock description
			// shown when it is not.
			var cond = UIFeatureAccount.CheckCharaCreateCondition(this.curIdxInList);
			
			this.isUnlock = cond.first;
			this.lockDes = cond.second;
			if (this.isUnlock)
			{
				onUpdateState(1, UIStateType.Hide);
				onUpdateState(3, UIStateType.Show);
				onUpdateState(4, UIStateType.Enable);
				
				if (this._slot != null && this._slot.PlayerInfo != null)
				{
					onUpdateState(5, UIStateType.Hide);
					onUpdateSonItem<PlayerManager>(3, this._slot.PlayerInfo);
				}
				else
				{
					onUpdateState(5, UIStateType.Show);
					onUpdateTxt(5, DataParserHelper.getMessage(4594));
				}
			}
			else
			{
				onUpdateState(1, UIStateType.Show);
				onUpdateState(3, UIStateType.Hide);
				onUpdateState(4, UIStateType.Disable);
				
				_lockDesc = this.lockDes;
			}
		}
		
		public void Selected()
		{
			// 如果未解锁,无法进入角色界面
			if (!isUnlock)
				return;
			if (this._slot == null || this._slot.PlayerInfo == null)
			{
				// The select panel is closed before the creation flow starts, and TD records it as
				// the panel to return to.
				UIHub.instance.CloseUI((int)UIPanelType.LoginCharaSelect);
				//TD是字典,需要存储一些罕用的数据结构进去,用于其他UI的活动处理. 新建角色需要回到角色界面
				TD.obj["UI_ClickFrom_CreateChara"] = (int)UIPanelType.LoginCharaSelect;
				UIScene_Login.instance.CreateCharaProf();
			}
			else
			{
				// For an occupied slot this row only broadcasts its list index; it changes nothing
				// itself.
				UINotifyMgr.Broadcast<int>("u2u_login_role-select", curIdxInList);
			}
		}
	}
}
