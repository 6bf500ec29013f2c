/*
 * Connects the login, character-creation and activity panels to their binders. For each panel
 * type, a factory tagged UIBinderAtt builds the binder. Methods tagged UIActionAtt receive UI
 * actions as an object array and forward them to one binder instance, while paired methods tagged
 * Events4NotifyAtt(true/false) register and remove handlers for named UINotifyMgr messages. Button
 * actions carry an int instance id in arr[0]; input-field actions carry the text, the event type
 * and the id in that order. Character creation goes from the profession panel to the name/icon
 * panel, handing the chosen class on through TD.obj, and on cancel returns to the login or
 * character-select UI.
 */
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using GameSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        #region 登录背景
        /// <summary>
        /// Passes the flag unchanged to ShowLogo on each LoginBg binder that GetBinders returns for
        /// that panel type.
        /// </summary>
        private void LoginChara_LoginBg(bool isCharaCreate)
        {
            UIHub.instance.GetBinders<UIBinderLoginBg>(UIPanelType.LoginBg).ForEach(i => i.ShowLogo(isCharaCreate));
        }
        #endregion

        #region 登录角色选择
        /// <summary>
        /// Factory for the character-select binder; the first constructor argument is a fixed
        /// number passed through as-is, and instanceID is handed to the binder so action handlers
        /// can find it by passing an int id to GetBinder.
        /// </summary>
        [UIBinderAtt(UIPanelType.LoginCharaSelect)]
        public UIBinder GetUIData4LoginCharaSelect(int instanceID) { return new UIBinderLoginCharaSelect(2302, instanceID); }

        /// <summary>
        /// 关闭
        /// </summary>
        [UIActionAtt(1, UIPanelType.LoginCharaSelect)]
        public void Close4LoginCharaSelectt(params object[] arr)
        {
            // arr[0] must hold a boxed int, otherwise the cast throws; an id with no binder is
            // skipped by the null check rather than dereferenced.
            var data = UIHub.instance.GetBinder<UIBinderLoginCharaSelect>((int)arr[0]);
            if (data != null)
            {
                data.OnBtnClose();
            }
        }

        /// <summary>
        /// 进入游戏
        /// </summary>
        [UIActionAtt(2, UIPanelType.LoginCharaSelect)]
        public void EnterGame4LoginCharaSelectt(params object[] arr)
        {
            // Same lookup and null check as the close action, so an id with no binder does nothing
            // instead of entering the game.
            var data = UIHub.instance.GetBinder<UIBinderLoginCharaSelect>((int)arr[0]);
            if (data != null)
            {
                data.TryEnterGame();
            }
        }

        #region 通知注册反注册
        /// <summary>
        /// Each Register here has a matching Remove with the same handler and generic type in
        /// RemoveNotifyEvts_LoginCharaSelect; a message added here needs its removal added there
        /// too.
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_LoginCharaSelect()
        {
            // An int index message selects a character on every character-select binder.
            UINotifyMgr.Register<int>(SelectChara_LoginCharaSelect, "u2u_login_role-select");

            // The three pointer messages drive the 3D model preview: click plays an animation,
            // while drag and drag-end both rotate it.
            UINotifyMgr.Register<PointerEventData>(OnPointerClick_LoginCharaSelect, "model_click_LoginCharaSelect");
            UINotifyMgr.Register<PointerEventData>(OnDragModel_LoginCharaSelect, "model_drag_LoginCharaSelect");
            UINotifyMgr.Register<PointerEventData>(OnDragModelEnd_LoginCharaSelect, "model_dragend_LoginCharaSelect");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_LoginCharaSelect()
        {
            // Removal is by handler and generic type, not by message name, so the type has to
            // match the one used at registration.
            UINotifyMgr.Remove<int>(SelectChara_LoginCharaSelect);

            UINotifyMgr.Remove<PointerEventData>(OnPointerClick_LoginCharaSelect);
            UINotifyMgr.Remove<PointerEventData>(OnDragModel_LoginCharaSelect);
            UINotifyMgr.Remove<PointerEventData>(OnDragModelEnd_LoginCharaSelect);
        }

        /// <summary>
        /// Broadcast through GetBinders, so the same index is applied to every open
        /// character-select instance, not only the one that raised it.
        /// </summary>
        void SelectChara_LoginCharaSelect(int idx)
        {
            UIHub.instance.GetBinders<UIBinderLoginCharaSelect>(UIPanelType.LoginCharaSelect).ForEach(i => { i.SelectChara(idx); });
        }

        public void OnPointerClick_LoginCharaSelect(PointerEventData _data)
        {
            UIHub.instance.GetBinders<UIBinderLoginCharaSelect>(UIPanelType.LoginCharaSelect).ForEach(i => i.PlayAnim3DModel());
        }

        public void OnDragModel_LoginCharaSelect(PointerEventData _data)
        {
            // Rotation uses the negated horizontal screen delta of this pointer event: a move of
            // 10 pixels to the right passes -10 to Rotate3DModel.
            UIHub.instance.GetBinders<UIBinderLoginCharaSelect>(UIPanelType.LoginCharaSelect).ForEach(i => i.Rotate3DModel(-_data.delta.x));
        }

        public void OnDragModelEnd_LoginCharaSelect(PointerEventData _data)
        {
            // Drag-end rotates by the final event's negated delta exactly as a drag step does, so
            // the last movement is applied as well.
            UIHub.instance.GetBinders<UIBinderLoginCharaSelect>(UIPanelType.LoginCharaSelect).ForEach(i => i.Rotate3DModel(-_data.delta.x));
        }
        #endregion

        #endregion

        #region 登录场景
        /// <summary>
        /// Factory for the login-main binder, built the same way as the character-select one with
        /// its own fixed number.
        /// </summary>
        [UIBinderAtt(UIPanelType.LoginMain)]
        public UIBinder GetUIData4LoginMain(int instanceID) { return new UIBinderLoginMain(2301, instanceID); }

        /// <summary>
        /// 微信登录
        /// </summary>
        [UIActionAtt(1, UIPanelType.LoginMain)]
        public void WeiXin4LoginMain(params object[] arr)
        {
        }

        /// <summary>
        /// qq登录
        /// </summary>
        [UIActionAtt(2, UIPanelType.LoginMain)]
        public void QQ4LoginMain(params object[] arr)
        {
        }

        /// <summary>
        /// 游客登录
        /// </summary>
        [UIActionAtt(3, UIPanelType.LoginMain)]
        public void Guset4LoginMain(params object[] arr)
        {
            // Finds the single LoginMain instance that raised the action and starts anonymous
            // login on it; an unknown id is ignored.
            UIBinderLoginMain itemRoot = UIHub.instance.GetBinder<UIBinderLoginMain>((int)arr[0]);
            if (itemRoot != null)
            {
                itemRoot.LoginByAnonymous();
            }
        }

        /// <summary>
        /// 清理本地数据
        /// </summary>
        [UIActionAtt(4, UIPanelType.LoginMain)]
        public void ClearLocalData4LoginMain(params object[] arr)
        {
            // Maps the confirm and cancel buttons to captions read from the message table by id.
            Dictionary<UIEnum_CheckDlgBtnType, string> btnsStr = new Dictionary<UIEnum_CheckDlgBtnType, string>();
            btnsStr.Add(UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015));
            btnsStr.Add(UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016));

            // The callback receives the pressed button; local account data is cleared only on
            // Confirm, so Cancel or any other value leaves it untouched.
            UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4600), btnsStr, (UIEnum_CheckDlgBtnType btn) =>
            {
                if (btn == UIEnum_CheckDlgBtnType.Confirm)
                {
                    UIScene_Login.instance.ClearLocalAccountData();
                }
            });
        }

        /// <summary>
        /// cheat模式
        /// </summary>
        [UIActionAtt(5, UIPanelType.LoginMain)]
        public void Cheat4LoginMain(params object[] arr)
        {
            // Cheat mode is delegated to the LoginMain binder of this instance; a missing binder
            // is ignored.
            var data = UIHub.instance.GetBinder<UIBinderLoginMain>((int)arr[0]);
            if (data != null)
            {
                data.Cheat();
            }
        }
        #endregion

        #region 登录界面demo
        /// <summary>
        /// Factory for the LoginMain_BS binder, whose actions below read input fields instead of
        /// buttons.
        /// </summary>
        [UIBinderAtt(UIPanelType.LoginMain_BS)]
        public UIBinder GetUIData_LoginMain_BS(int instanceID) { return new UIBinderLoginMain_BS(2311, instanceID); }

        /// <summary>
        /// 用户名输入框监听
        /// </summary>
        [UIActionAtt(1, UIPanelType.LoginMain_BS)]
        public void Usr_LoginMain_BS(params object[] arr)
        {
            // arr holds the field text in [0], the input event type in [1] and the panel instance
            // id in [2]. EndEdit and OnValueChanged both store the text, so the username follows
            // every change; any other event type is ignored.
            if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.EndEdit)
            {
                // A binder must exist for arr[2]; the result is used without a null check.
                UIHub.instance.GetBinder<UIBinderLoginMain_BS>((int)arr[2]).SetUsr(arr[0].ToString());
            }
            else if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.OnValueChanged)
            {
                UIHub.instance.GetBinder<UIBinderLoginMain_BS>((int)arr[2]).SetUsr(arr[0].ToString());
            }
        }

        /// <summary>
        /// 密码输入框监听
        /// </summary>
        [UIActionAtt(2, UIPanelType.LoginMain_BS)]
        public void Psw_LoginMain_BS(params object[] arr)
        {
            // Same argument layout and handling as the username field, storing the password text
            // through SetPsw on both edit events.
            if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.EndEdit)
            {
                UIHub.instance.GetBinder<UIBinderLoginMain_BS>((int)arr[2]).SetPsw(arr[0].ToString());
            }
            else if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.OnValueChanged)
            {
                UIHub.instance.GetBinder<UIBinderLoginMain_BS>((int)arr[2]).SetPsw(arr[0].ToString());
            }
        }

        /// <summary>
        /// 登录button回调
        /// </summary>
        [UIActionAtt(3, UIPanelType.LoginMain_BS)]
        public void Guset_LoginMain_BS(params object[] arr)
        {
            // Ignores arr and calls Login on every open LoginMain_BS binder rather than on the one
            // instance that raised the action.
            UIHub.instance.GetBinders<UIBinderLoginMain_BS>(UIPanelType.LoginMain_BS).ForEach(i => i.Login());
        }
        #endregion

        #region 创建角色（性别+名字+图标）

        /// <summary>
        /// Factory for the name/icon step of character creation.
        /// </summary>
        [UIBinderAtt(UIPanelType.CharaCreateNameIcon)]
        public UIBinder GetUIData4RoleCreateNameIcon(int instanceID) { return new UIBinderCharaCreateNameIcon(2203, instanceID); }

        #region 通知注册反注册
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_RoleCreateNameIcon()
        {
            // Icon selection plus two server results, for creating a character and for entering
            // with one, each passing an int error code.
            UINotifyMgr.Register<int>(SelectIcon_RoleCreateNameIcon, "u2u_role_create-select-icon");
            UINotifyMgr.Register<int>(CreateCharacterSucc_RoleCreateNameIcon, "Server_CreateCharacter");
            UINotifyMgr.Register<int>(ServerEnterCharacter_RoleCreateNameIcon, "Server_EnterCharacter");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_RoleCreateNameIcon()
        {
            UINotifyMgr.Remove<int>(SelectIcon_RoleCreateNameIcon);
            UINotifyMgr.Remove<int>(CreateCharacterSucc_RoleCreateNameIcon);
            UINotifyMgr.Remove<int>(ServerEnterCharacter_RoleCreateNameIcon);
        }

        void SelectIcon_RoleCreateNameIcon(int idx)
        {
            // Walks the holders of the panel type and resolves each binder by the holder's insID,
            // so every open name/icon panel gets the index.
            foreach (var hold in UIHub.instance.GetHolders(UIPanelType.CharaCreateNameIcon))
                UIHub.instance.GetBinder<UIBinderCharaCreateNameIcon>(hold.insID).SelectIconIdx(idx);
        }

        void CreateCharacterSucc_RoleCreateNameIcon(int errorCode)
        {
            // The register button is reset on every panel whatever the result, so it is reset on
            // failure too; only code 0 goes on to TryEnterGame.
            foreach (var hold in UIHub.instance.GetHolders(UIPanelType.CharaCreateNameIcon))
            {
                UIHub.instance.GetBinder<UIBinderCharaCreateNameIcon>(hold.insID).ResetRegisterBtn();
                if (errorCode == 0)//成功的话进入游戏
                    UIHub.instance.GetBinder<UIBinderCharaCreateNameIcon>(hold.insID).TryEnterGame();
            }
        }

        void ServerEnterCharacter_RoleCreateNameIcon(int errcode)
        {
            // Closes the name/icon panel only when entering succeeds with code 0; on any other
            // code the panel stays open.
            if (errcode == 0)
                UIHub.instance.CloseUI(UIPanelType.CharaCreateNameIcon);
        }
        #endregion

        /// <summary>
        /// 获取创建角色的名字
        /// </summary>
        [UIActionAtt(3, UIPanelType.CharaCreateNameIcon)]
        public void GetName_RoleCreateNameIcon(params object[] arr)
        {
            // Same text, event type, instance id layout as the login fields. Finishing the edit
            // commits the name with SetName, while each OnValueChanged event only runs
            // CheckNameSize on the current text without storing it.
            if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.EndEdit)
            {
                var data = UIHub.instance.GetBinder<UIBinderCharaCreateNameIcon>((int)arr[2]);
                data.SetName(arr[0].ToString());
            }
            else if ((Ipt_EvtTyp)arr[1] == Ipt_EvtTyp.OnValueChanged)
            {
                var data = UIHub.instance.GetBinder<UIBinderCharaCreateNameIcon>((int)arr[2]);
                data.CheckNameSize(arr[0].ToString());
            }
        }

        /// <summary>
        /// 检查角色名称头像
        /// </summary>
        [UIActionAtt(1, UIPanelType.CharaCreateNameIcon)]
        public void CheckRoleCreateNameIcon(params object[] arr)
        {
            // Asks for confirmation with message 4598 before leaving character creation; Cancel
            // keeps the panel open.
            UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4598), new Dictionary<UIEnum_CheckDlgBtnType, string>() { { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) }, { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016) } },
                                (UIEnum_CheckDlgBtnType btn) =>
                                {
                                    if (btn == UIEnum_CheckDlgBtnType.Confirm)
                                    {
                                        // On Confirm, the panel whose id is in arr[0] is closed
                                        // first, then the login scene decides whether to reload
                                        // the login-main or character-select UI.
                                        UIHub.instance.CloseUI((int)arr[0]);
                                        UIScene_Login.instance.CheckToReloadLoginMainOrCharaSelectUI();
                                    }
                                });
        }

        /// <summary>
        /// 进入游戏
        /// </summary>
        [UIActionAtt(2, UIPanelType.CharaCreateNameIcon)]
        public void EnterGame4RoleCreateNameIcon(params object[] arr)
        {
            // ConfirmCharaInfo is called without a null check, so the binder for arr[0] must
            // exist.
            var data = UIHub.instance.GetBinder<UIBinderCharaCreateNameIcon>((int)arr[0]);
            data.ConfirmCharaInfo();
        }

        /// <summary>
        /// 上一步
        /// </summary>
        [UIActionAtt(5, UIPanelType.CharaCreateNameIcon)]
        public void PrevStepRoleCreateNameIcon(params object[] arr)
        {
            // Going back closes this panel and asks the login scene to open the profession step
            // again through CreateCharaProf.
            UIHub.instance.CloseUI((int)arr[0]);
            UIScene_Login.instance.CreateCharaProf();
        }

        #endregion

        #region 创建角色（职业）
        /// <summary>
        /// Factory for the profession step, the first panel of character creation.
        /// </summary>
        [UIBinderAtt(UIPanelType.CharaCreateProf)]
        public UIBinder GetUIData4RoleCreateJobSelect(int instanceID) { return new UIBinderCharaCreateProf(2201, instanceID); }

        #region 通知注册反注册
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_RoleCreateJobSelect()
        {
            // Same click, drag and drag-end model controls as character select, routed to the
            // profession panel under its own message names.
            UINotifyMgr.Register<PointerEventData>(OnPointerClick_RoleCreateJobSelect, "model_click_RoleCreateJobSelect");
            UINotifyMgr.Register<PointerEventData>(OnDragModel_RoleCreateJobSelect, "model_drag_RoleCreateJobSelect");
            UINotifyMgr.Register<PointerEventData>(OnDragModelEnd_RoleCreateJobSelect, "model_dragend_RoleCreateJobSelect");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_RoleCreateJobSelect()
        {
            UINotifyMgr.Remove<PointerEventData>(OnPointerClick_RoleCreateJobSelect);
            UINotifyMgr.Remove<PointerEventData>(OnDragModel_RoleCreateJobSelect);
            UINotifyMgr.Remove<PointerEventData>(OnDragModelEnd_RoleCreateJobSelect);
        }

        public void OnPointerClick_RoleCreateJobSelect(PointerEventData _data)
        {
            UIHub.instance.GetBinders<UIBinderCharaCreateProf>(UIPanelType.CharaCreateProf).ForEach(i => i.PlayAnim3DModel());
        }

        public void OnDragModel_RoleCreateJobSelect(PointerEventData _data)
        {
            // Same negated-delta rotation as the character-select model.
            UIHub.instance.GetBinders<UIBinderCharaCreateProf>(UIPanelType.CharaCreateProf).ForEach(i => i.Rotate3DModel(-_data.delta.x));
        }

        public void OnDragModelEnd_RoleCreateJobSelect(PointerEventData _data)
        {
            UIHub.instance.GetBinders<UIBinderCharaCreateProf>(UIPanelType.CharaCreateProf).ForEach(i => i.Rotate3DModel(-_data.delta.x));
        }
        #endregion

        /// <summary>
        /// 关闭本界面
        /// </summary>
        [UIActionAtt(1, UIPanelType.CharaCreateProf)]
        public void Close4RoleCreateJobSelect(params object[] arr)
        {
            // Uses the same confirmation text and captions as the name/icon cancel action, and on
            // Confirm closes this panel and reloads the login-main or character-select UI.
            UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4598), new Dictionary<UIEnum_CheckDlgBtnType, string>() { { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) }, { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016) } },
                                (UIEnum_CheckDlgBtnType btn) =>
                                {
                                    if (btn == UIEnum_CheckDlgBtnType.Confirm)
                                    {
                                        UIHub.instance.CloseUI((int)arr[0]);
                                        UIScene_Login.instance.CheckToReloadLoginMainOrCharaSelectUI();
                                    }
                                });
        }

        /// <summary>
        /// 下一步
        /// </summary>
        [UIActionAtt(2, UIPanelType.CharaCreateProf)]
        public void NextStep4RoleCreateJobSelect(params object[] arr)
        {
            // Reads the class of the first entry in NewPlayers; the list must be non-empty or the
            // indexing throws.
            Player curPlayer = AccountManager.Instance.NewPlayers[0];

            CharacterClassType curJob = curPlayer.ClassType;

            // The class is written into TD.obj under the key CreateChara_CurJob before switching
            // panels; the name/icon step is loaded with null as its argument, so this entry is the
            // only value this method hands on.
            TD.obj["CreateChara_CurJob"] = curJob;

            // Closes the profession panel first, then loads the name/icon panel.
            UIHub.instance.CloseUI((int)arr[0]);
            UIHub.instance.LoadUI(UIPanelType.CharaCreateNameIcon, null);
        }

        /// <summary>
        /// 下一页
        /// </summary>
        [UIActionAtt(3, UIPanelType.CharaCreateProf)]
        public void NextPage4RoleCreateJobSelect(params object[] arr)
        {
            // Paging is delegated to the binder for arr[0], which must exist; the same holds for
            // the previous-page action.
            var data = UIHub.instance.GetBinder<UIBinderCharaCreateProf>((int)arr[0]);
            data.ShowNextJob();
        }

        /// <summary>
        /// 上一页
        /// </summary>
        [UIActionAtt(4, UIPanelType.CharaCreateProf)]
        public void PrevPage4RoleCreateJobSelect(params object[] arr)
        {
            var data = UIHub.instance.GetBinder<UIBinderCharaCreateProf>((int)arr[0]);
            data.ShowPrevJob();
        }

        #endregion


        #region 活动主页面
        /// <summary>
        /// Factory for the activity main page.
        /// </summary>
        [UIBinderAtt(UIPanelType.ActivityMain)]
        public UIBinder GetUIData4ActivityMain(int instanceID) { return new UIBinderActivityMain(1001, instanceID); }

        #region 通知注册反注册
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ActivityMain()
        {
            // The activity-config message carries no payload, so it uses the non-generic Register;
            // the other three pass an int activity id or error code.
            UINotifyMgr.Register(UpdateActivity_ActivityMain, "Storage_dict_activity_config");
            UINotifyMgr.Register<int>(SelectActivity_ActivityMain, "SelectedActivityId_InActivity");
            UINotifyMgr.Register<int>(UpdateTaskList_ActivityMain, "Server_CompleteTask");
            UINotifyMgr.Register<int>(ShowBuySatus_ActivityMain, "Server_ShopBuyIAP");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ActivityMain()
        {
            // Removal uses the same generic and non-generic forms as registration.
            UINotifyMgr.Remove(UpdateActivity_ActivityMain);
            UINotifyMgr.Remove<int>(SelectActivity_ActivityMain);
            UINotifyMgr.Remove<int>(UpdateTaskList_ActivityMain);
            UINotifyMgr.Remove<int>(ShowBuySatus_ActivityMain);
        }

        void UpdateActivity_ActivityMain()
        {
            UIHub.instance.GetBinders<UIBinderActivityMain>(UIPanelType.ActivityMain).ForEach(i => i.UpdateActivity());
        }

        void SelectActivity_ActivityMain(int activityId)
        {
            UIHub.instance.GetBinders<UIBinderActivityMain>(UIPanelType.ActivityMain).ForEach(i => i.SelectActivity(activityId));
        }

        void UpdateTaskList_ActivityMain(int errorCode)
        {
            // The task list is refreshed only on success (code 0); a failed completion leaves it
            // as it is.
            if (errorCode == 0)
            {
                UIHub.instance.GetBinders<UIBinderActivityMain>(UIPanelType.ActivityMain).ForEach(i => i.UpdateCompleteTask());
            }
        }

        void ShowBuySatus_ActivityMain(int errorCode)
        {
            // Every error code, failures included, reaches ShowBuyStatus, which receives the code
            // itself.
            UIHub.instance.GetBinders<UIBinderActivityMain>(UIPanelType.ActivityMain).ForEach(i => i.ShowBuyStatus(errorCode));
        }

        #endregion

        /// <summary>
        /// 关闭本界面
        /// </summary>
        [UIActionAtt(1, UIPanelType.ActivityMain)]
        public void CloseActivityMain(params object[] arr)
        {
            // arr[0] identifies the ActivityMain instance; the binder is used without a null
            // check.
            UIHub.instance.GetBinder<UIBinderActivityMain>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.ActivityMain)]
        public void JumpFunction_ActivityMain(params object[] arr)
        {
            // Actions 2, 3, 5, 6 and 7 all call DoJumpUI on the binder and pass nothing but the
            // instance id, so these handlers behave identically here.
            UIHub.instance.GetBinder<UIBinderActivityMain>((int)arr[0]).DoJumpUI();
        }

        [UIActionAtt(3, UIPanelType.ActivityMain)]
        public void JumpFunction1_ActivityMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderActivityMain>((int)arr[0]).DoJumpUI();
        }

        [UIActionAtt(5, UIPanelType.ActivityMain)]
        public void JumpFunction2_ActivityMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderActivityMain>((int)arr[0]).DoJumpUI();
        }

        [UIActionAtt(6, UIPanelType.ActivityMain)]
        public void JumpFunction3_ActivityMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderActivityMain>((int)arr[0]).DoJumpUI();
        }

        [UIActionAtt(7, UIPanelType.ActivityMain)]
        public void JumpFunction4_ActivityMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderActivityMain>((int)arr[0]).DoJumpUI();
        }

        [UIActionAtt(4, UIPanelType.ActivityMain)]
        public void CatModeFunction_ActivityMain(params object[] arr)
        {
            // Action 4 runs the binder's DoTask instead of a jump.
            UIHub.instance.GetBinder<UIBinderActivityMain>((int)arr[0]).DoTask();
        }
        #endregion

        #region 首充界面
        /// <summary>
        /// Factory for the first-purchase panel, which registers no notifications; its actions
        /// close the panel or jump through the binder.
        /// </summary>
        [UIBinderAtt(UIPanelType.FirstPurchase)]
        public UIBinder GetUIData4FirstPurchase(int instanceID) { return new UIBinderFirstPurchase(1007, instanceID); }

        #region 通知注册反注册
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_FirstPurchase()
        {
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_FirstPurchase()
        {
        }
        #endregion

        /// <summary>
        /// 关闭本界面
        /// </summary>
        [UIActionAtt(1, UIPanelType.FirstPurchase)]
        public void CloseFirstPurchase(params object[] arr)
        {
            // Closing goes through the binder's OnBtnClose rather than UIHub.CloseUI, unlike the
            // character-creation panels.
            UIHub.instance.GetBinder<UIBinderFirstPurchase>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.FirstPurchase)]
        public void JumpFunction_FirstPurchase(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderFirstPurchase>((int)arr[0]).DoJumpUI();
        }
        #endregion

        #region 道具活动栏
        /// <summary>
        /// Factory for the item activity entry.
        /// </summary>
        [UIBinderAtt(UIPanelType.ItemActivity)]
        public UIBinder GetUIData4ItemActivity(int instanceID) { return new UIBinderItemActivity(1002, instanceID); }

        #region 通知注册反注册
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemActivity()
        {
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemActivity()
        {
        }

        void Complete_ItemActivity(string newName)
        {
        }
        #endregion

        [UIActionAtt(1, UIPanelType.ItemActivity)]
        public void SelectActivity_ItemActivity(params object[] arr)
        {
            // SelectActivity is called with no arguments, so the outcome depends only on the
            // binder found for arr[0].
            UIHub.instance.GetBinder<UIBinderItemActivity>((int)arr[0]).SelectActivity();
        }
        #endregion

        #region 道具活动栏_文字
        /// <summary>
        /// Factory for the text variant of the item activity entry.
        /// </summary>
        [UIBinderAtt(UIPanelType.ItemActivityTxt)]
        public UIBinder GetUIData4ItemActivityTxt(int instanceID) { return new UIBinderItemActivityTxt(1003, instanceID); }

        #region 通知注册反注册
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemActivityTxt()
        {
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemActivityTxt()
        {
        }

        void Complete_ItemActivityTxt(string newName)
        {
        }
        #endregion

        #endregion

        #region 左侧活动按钮列表
        /// <summary>
        /// Factory for the left-side activity button list.
        /// </summary>
        [UIBinderAtt(UIPanelType.ItemLeftActivity)]
        public UIBinder GetUIData4ItemLeftActivity(int instanceID) { return new UIBinderItemLeftActivity(1005, instanceID); }

        #region 通知注册反注册
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemLeftActivity()
        {
            // Quest-complete messages carry the Quest object, which every open left-activity
            // binder receives through UpdateTask.
            UINotifyMgr.Register<Quest>(UpdateMission_ItemLeftActivity, "game_quest_complete");
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemLeftActivity()
        {
            UINotifyMgr.Remove<Quest>(UpdateMission_ItemLeftActivity);
        }

        void UpdateMission_ItemLeftActivity(Quest quest)
        {
            UIHub.instance.GetBinders<UIBinderItemLeftActivity>(UIPanelType.ItemLeftActivity).ForEach(i => i.UpdateTask(quest));
        }
        #endregion
        [UIActionAtt(1, UIPanelType.ItemLeftActivity)]
        public void ClickActivityButton_ItemLeftActivity(params object[] arr)
        {
            // A button click is forwarded to the single binder for arr[0].
            UIHub.instance.GetBinder<UIBinderItemLeftActivity>((int)arr[0]).ClickActivityButton();
        }
        #endregion

        #region 活动列表页
        /// <summary>
        /// Factory for the activity list page.
        /// </summary>
        [UIBinderAtt(UIPanelType.LeftActivity)]
        public UIBinder GetUIData4LeftActivity(int instanceID) { return new UIBinderLeftActivity(1004, instanceID); }

        #region 通知注册反注册
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_LeftActivity()
        {
            // Listens to the same activity-config and task-completion messages as ActivityMain,
            // with its own handlers; the config message has no payload and the task one carries an
            // int.
            UINotifyMgr.Register(UpdateActivity1_LeftActivity, "Storage_dict_activity_config");
            UINotifyMgr.Register<int>(UpdateActivity2_LeftActivity, "Server_CompleteTask");
        }
        #endregion

        #endregion
    }
}
