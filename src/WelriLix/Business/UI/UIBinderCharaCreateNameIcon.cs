/*
 * Runs the name-and-icon step of character creation. OnStart sets the captions and a 12-character
 * input limit, then reads the Profession that UIBinderCharaCreateProf.SetJobInfo stored in TD
 * under "Login_Create-Chara_SelectCareer". It loads the free avatars for that class and focuses
 * the first one. SetName and CheckNameSize keep _charaName in step with the input field, and
 * ConfirmCharaInfo checks it before sending CreateCharacter with the selected icon and class.
 * TryEnterGame enters with the newest player slot, and OnEnd cleans up the login scene only if
 * entry was started.
 */
using System.Collections.Generic;

using UnityEngine;

using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Business;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
	/// <summary>
	/// 绑定 登录チャラクター作成・名前・アイコン选择 界面
	/// </summary>
	public class UIBinderCharaCreateNameIcon:UIBinder
	{
		public UIBinderCharaCreateNameIcon(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
		{
			
		}
		
		#region 界面上的ui
		List<AvatarItem> _avatarIcons;
		List<AvatarItem> avatarIcons { 
			get{ return _avatarIcons; }
			// The setter caches the list and also pushes it to list widget 3, so the indices used
			// in SelectIconIdx match the rows on screen.
			set{ _avatarIcons = value ; onUpdateLst<AvatarItem>(3, value); }
		}
		
		private string _titleSelectIcon { set { onUpdateTxt(1, value); } } 
		private string _titleNaming { set { onUpdateTxt(2, value); } }
		/// <summary>
		/// Assigning rewrites the initial text of input 4; CheckNameSize relies on this to put the
		/// last accepted name back.
		/// </summary>
		private string _namingIpt { get{ return namingIpt; } set{ namingIpt = value; onUpdateIptInitStr(4, value); } }
		private string _placeHolder { set { onUpdateTxt(8, value); } }
#endregion
		
		string namingIpt;
		Profession _p = null;
		string _selectAvatar = string.Empty;
		
		public override void OnStart()
		{
			base.OnStart();
			
			hasClickedEnterBtn = false;
			
			onUpdateTxt(5, DataParserHelper.getMessage(4587)); //決定
			onUpdateTxt(6, DataParserHelper.getMessage(4588)); //ゲーム起動
			onUpdateTxt(7, DataParserHelper.getMessage(4589)); //戻る
			_titleSelectIcon = DataParserHelper.getMessage(4590); //アイコン選択
			_titleNaming = DataParserHelper.getMessage(4591); //名前を決めてください
			_placeHolder = DataParserHelper.getMessage(4592); //プレイヤー名（＊半角英数12文字しか設定できないではない）
			
			onUpdateIptLimit(4, 12);
			
			_charaName = string.Empty;
			_namingIpt = _charaName;
			// The profession step must have stored a Profession under this key first, because _p
			// drives both the avatar lookup and the CreateCharacter call.
			_p = TD.obj["Login_Create-Chara_SelectCareer"] as Profession;
			/// 自由头像的一部分（ 配置表，条件，描述中不会有配置）
			avatarIcons = ItemManager.GetFreeAvatarsByCharacter(_p.CharaClass);
			// With no free avatars nothing is focused, and _selectAvatar keeps its previous value
			// (empty on the first start).
			if (avatarIcons != null && avatarIcons.Count > 0)
			{
				SelectIconIdx(0);
			}
		}
		
		#region btn
		public void SelectIconIdx(int idx)
		{
			onUpdateLstFocus(3, idx);
			_selectAvatar = avatarIcons[idx].IconName;
		}
		
		bool isConfirmRegister = false;
		string _charaName;
		public void ConfirmCharaInfo()
		{
			
			// Saves the tip's enable flag and forces it on so the messages below can show; every
			// path restores it at the end of the method.
			bool tipWasEnabled = UIHudText_ValsChangeTip.instance.isEnable;
			UIHudText_ValsChangeTip.instance.isEnable = true;
			// The latch stays set after a request is sent. Only the failure branches and
			// ResetRegisterBtn clear it, so further taps do nothing while a create request is
			// pending.
			if (!isConfirmRegister)
			{
				isConfirmRegister = true;
				
				//names
				if (!UIFeatureCommon.HasIllegalChar(_charaName)
					&& !UIFeatureCommon.IsSensitiveWord(_charaName))
				{
					// Order of checks: illegal or sensitive words show 4373; otherwise a non-empty
					// name that fails IsNumber is sent; a non-empty name that passes IsNumber
					// shows 4371; an empty name shows 4372.
					if (_charaName.Length > 0 && !UIFeatureGuild.IsNumber(_charaName))
					{
						var token = DataStorage.Instance.my_account_info.account_token;
						Protocol_login.CreateCharacter(token, _charaName, _selectAvatar, (int)_p.CharaClass);
					}
					else if (_charaName.Length > 0)
					{
						isConfirmRegister = false;
						UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4371),400);
					}
					else
					{
						isConfirmRegister = false;
						UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4372),400);
					}
				}
				else//违禁字
				{
					isConfirmRegister = false;
					// 提示触屏外关闭的提示逻辑有问题,强行防止可以点击外部...
					bool legacyFlag = UIScene_Lobby.instance.hasEnter;
					// The lobby flag is restored right after Show, so its value is unchanged once
					// the tip is up.
					UIScene_Lobby.instance.hasEnter = true;
					UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4373),400);
					UIScene_Lobby.instance.hasEnter = legacyFlag;
				}
			}
			UIHudText_ValsChangeTip.instance.isEnable = tipWasEnabled;
		}
		
		public void SetName(string charaName)
		{
			_charaName = charaName;
		}
		
		public void CheckNameSize(string charaName)
		{
			// A name whose CalWordsLength is at most 12 is accepted; a longer entry is replaced in
			// the field by the last accepted _charaName, so a 13-unit entry reverts to the
			// previous text.
			if(UIFeatureCommon.CalWordsLength(charaName) <= 12) _charaName = charaName;
			else _namingIpt = _charaName;
		}
		
		bool hasClickedEnterBtn = false;
		
		//进入游戏, 触发后进入游戏
		public void TryEnterGame()
		{
			//一定使的最新的槽位信息
			_curCharaID = UIScene_Login.instance.SelectChar4EnterGame(AccountManager.Instance.PlayerSlots.Count-1);
			//槽位ID就是服务器用的CharacterID
			////先检查玩家是否选择了一个有效的选项 only 服务器返回正确的数据才可以进入游戏界面
			if (_curCharaID > 0)
			{
				//执行进入游戏流程
				if (!hasClickedEnterBtn)
				{
					// OnStart clears this flag, so EnterCharacterSelect runs at most once for each
					// time the panel starts.
					hasClickedEnterBtn = true;
					UIScene_Login.instance.EnterCharacterSelect(_curCharaID);
				}
			}
			else
			{
				// Reached when SelectChar4EnterGame gives a non-positive ID for the last slot.
				UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4593),
					new Dictionary<UIEnum_CheckDlgBtnType, string>
					{
						{UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},
					});
			}
			
		}
		
		public void ResetRegisterBtn()
		{
			isConfirmRegister = false;
		}
		#endregion
		
		int _curCharaID = -1;
		#region Implementation of UIBinder callback base class implementation
		public override void OnEnd()
		{
			base.OnEnd();
			
			//已触发登录则清理登录部分的场景(CharacterStage)
			if (hasClickedEnterBtn)
			{
				// Cleanup happens only when entry was triggered; a plain close leaves the login
				// scene in place.
				UIScene_Login.instance.CleanLoginScene();
			}
		}
		#endregion
		
	}
}
