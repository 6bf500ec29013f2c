/*
 * Runs the character-select panel. OnStart builds a four-row slot list, with each account slot at
 * its own index and null for empty rows, then reselects the last stored index. SelectChara stores
 * the index, resolves the character ID through UIScene_Login and shows that player's 3D model.
 * TryEnterGame uses the ID once, and OnBtnClose asks for confirmation before reopening a login
 * panel. OnEnd resets the selection so the next OnStart does the full selection again.
 */
using System.Collections.Generic;

using UnityEngine;

using WelriLix.Business;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
	/// <summary>
	/// 绑定 登录チャラクター確認 选择角色界面 界面
	/// </summary>
	public class UIBinderLoginCharaSelect:UIBinder
	{
		public UIBinderLoginCharaSelect(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
		{
			
		}
		
		#region 界面上的ui
		/// <summary>
		/// Works like the profession step's model setter: equal values are skipped, the first value
		/// creates the stage through render image 1, and later values call UpdateModel.
		/// </summary>
		private GameSystem.Character char3DModule { set {if (value == this._char3DModule)
					return; 
			    this._char3DModule = value; 
			    if(_ui3DModle == null){
					var go = onUpdateRImgByT(1, value, "CharacterStage");
				if (go != null)
					this._ui3DModle = go.GetComponent<CharacterStage>();
				}else{
					this._ui3DModle.UpdateModel(value); 
				}	
				} }
		
		private List<PlayerSlot> _roles { set { onUpdateLst<PlayerSlot>(2, value); } }
		#endregion
		
		CharacterStage _ui3DModle;
		GameSystem.Character _char3DModule;
		int curIdx = -1;
		int _curCharaID = -1;
		bool hasClickedEnterBtn = false;
		
		public override void OnStart()
		{
			base.OnStart();
			
			hasClickedEnterBtn = false;
			
			onUpdateName(3, DataParserHelper.getMessage(4609)); //もどる
			onUpdateName(4, DataParserHelper.getMessage(4588)); //ゲーム起動
			
			// There are always four rows; row i holds PlayerSlots[i], and rows with no slot stay
			// null.
			var ss = new List<PlayerSlot>() {
				null, null, null, null
			};
			var roles = AccountManager.Instance.PlayerSlots;
			roles.ForEach(delegate (PlayerSlot i) { ss[roles.IndexOf(i)] = i; });
			_roles = ss;
			SelectChara(UIFeatureAccount.GetHistoryCharaSelectIdx2EnterGame());
		}
		
		public override void OnOpen()
		{
			base.OnOpen();
			PlayAnim3DModel();
			PlayAnim3DModel();
		}
		
		public override void OnBtnClose()
		{
			base.OnBtnClose();
			///退出游戏提示
			UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4599),
				new Dictionary<UIEnum_CheckDlgBtnType, string>
				{
					{UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},
					{UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016)}
				},
				delegate (UIEnum_CheckDlgBtnType btn) 
				{
					if(btn == UIEnum_CheckDlgBtnType.Confirm){
						UIHub.instance.CloseUI(insID);
						// A positive approve_version opens LoginMain_BS; otherwise the standard
						// LoginMain opens.
						if (PrototypeStorage.Instance.s_shop_setting.approve_version > 0) {
							UIHub.instance.LoadUI((int)UIPanelType.LoginMain_BS, null);
						} else {
							UIHub.instance.LoadUI((int)UIPanelType.LoginMain, null);
						}
					}
				});
		}
		
		#region Btn
		public void SelectChara(int idx)
		{
			//选择角色
			if (curIdx != idx)
			{
				curIdx = idx;
				UIFeatureAccount.SetCharaSelectIdx2EnterGame(curIdx);
				onUpdateLstFocus(2, idx);
				_curCharaID = UIScene_Login.instance.SelectChar4EnterGame(idx);
				// A character exists only when idx < Count. For example, with two slots idx 3
				// hides element 1 and leaves the model as it was.
				onUpdateState_ShowOrHide(1, AccountManager.Instance.PlayerSlots.Count > idx);
				if (AccountManager.Instance.PlayerSlots.Count > idx)
				{
					var playerUid = AccountManager.Instance.PlayerSlots[idx].PlayerInfo.player.PlayerUID;
					var charInfo = DataStorage.Instance.dict_character_info[playerUid];
					if (charInfo != null)
					{
						onUpdateState(1, UIStateType.Show);
						if (_ui3DModle != null)
						{
							// Releases the current model before the setter reuses the same stage.
							_ui3DModle.Release();
						}
						char3DModule = AccountManager.Instance.GetPlayer(playerUid).player;
					}
					else
					{
						onUpdateState(1, UIStateType.Hide);
					}
				}
			}
		}
		
		public void TryEnterGame()
		{
			//槽位ID就是服务器用的CharacterID
			////先检查玩家是否选择了一个有效的选项 only 服务器返回正确的数据才可以进入游戏界面
			if (_curCharaID > 0)
			{
				//执行进入游戏流程
				if (!hasClickedEnterBtn)
				{
					hasClickedEnterBtn = true;
					UIScene_Login.instance.EnterCharacterSelect(_curCharaID);
				}
			}
			else
			{
				UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4589),
					new Dictionary<UIEnum_CheckDlgBtnType, string>
					{
						{UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)}
					});
			}
			
		}
		#endregion
		
		public override void OnEnd()
		{
			base.OnEnd();
			// Resetting curIdx to -1 keeps SelectChara's equality check from skipping the restored
			// index on the next OnStart.
			curIdx = -1;
			_curCharaID = -1;
			//已触发登录则清理登录部分的场景(CharacterStage)
			if (hasClickedEnterBtn)
			{
				UIScene_Login.instance.CleanLoginScene();
			}
			hasClickedEnterBtn = false;
		}
		
		public void Rotate3DModel(float deltaRotate)
		{
			if (_ui3DModle != null)
			{
				_ui3DModle.RotateActor(deltaRotate, true);	
			}	
		}
		
		public void PlayAnim3DModel()
		{
			if (_ui3DModle != null)
			{
				_ui3DModle.TriggerAnimation();
			}
		}
	}
}
