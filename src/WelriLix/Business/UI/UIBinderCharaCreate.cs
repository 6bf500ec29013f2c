/*
 * Drives the character-creation panel. OnStart fills the labels and loads job data. SetJobInfo
 * switches the selected job by updating its icon, name image, description, 3D preview and
 * free-avatar list. The name input, confirm and enter handlers check the name, request character
 * creation and then hand off to character select. The job lists (_jobIcons, _jobNames, _jobDescs,
 * _careerList) are read with the same index, and OnEnd resets the -1 sentinels so a reopened panel
 * rebuilds its model and avatar lists.
 */
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Module.UI;

using GameSystem;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderCharaCreate : UIBinder
    {
        #region 成员变量


        /// <summary>
        /// Class ID of the model on display; -1 means none is loaded, which makes the char3DModule
        /// setter rebuild whatever value it gets.
        /// </summary>
        private int _char3DModule = -1;

        //成员变量
        private string namingIpt;
        /// <summary>
        /// SetJobInfo reads these lists and _careerList with the same job index, so each must have
        /// an entry for every selectable job.
        /// </summary>
        private List<string> _jobIcons = new List<string> { "Icon_Job_Warrior_1b", "Icon_Job_Assassin_1b", "Icon_Job_Mage_1b" };
        private List<string> _jobNames = new List<string> { "Font_charactar_profession_ZS", "Font_charactar_profession_CK", "Font_charactar_profession_FS" };
        private List<string> _jobDescs = new List<string>();
        private List<AvatarItem> _avatarIcons;
        private int _curJobIdx = -1;
        private CharacterStage _ui3DModle;
        private List<Profession> _careerList;
        private List<profession_config> profs;
        private Profession _p;
        private bool isConfirmRegister = false;
        private string _selectAvatar = string.Empty;
        /// <summary>
        /// IDs of the two avatar containers; curAvatarsConIdx picks the visible one, and -1 means
        /// neither has been shown yet.
        /// </summary>
        private List<int> cons = new List<int> { 14, 15 };
        private int curAvatarsConIdx = -1;
        private string _charaName;
        private int _curCharaID = -1;
        /// <summary>
        /// Set once TryEnterGame hands off to character select; it blocks a second hand-off and
        /// makes OnEnd clean up the login scene.
        /// </summary>
        private bool hasClickedEnterBtn = false;

        //系统输出属性
        private string _titleSelectIcon { set { onUpdateTxt(1, value); } }
        private string _titleNaming { set { onUpdateTxt(2, value); } }
        /// <summary>
        /// Setting this stores the text and also pushes it into input widget 4, which is how
        /// CheckNameSize rolls back an over-long entry.
        /// </summary>
        private string _namingIpt
        {
            get { return namingIpt; }
            set
            {
                namingIpt = value;
                onUpdateIptInitStr(4, value);
            }
        }
        private string _placeHolder { set { onUpdateTxt(8, value); } }
        private List<AvatarItem> avatarIcons { get { return _avatarIcons; } set { _avatarIcons = value; } }
        private string _careerImg { set { onUpdateImg(12, value); } }
        private string _desc { set { onUpdateTxt(9, value); } }
        private string _careerNameImg { set { onUpdateImg(11, value); } }
        /// <summary>
        /// Skips the reload when the same class is already shown. When the widget call returns an
        /// object, the preview component is taken from it; otherwise the existing preview swaps its
        /// model in place.
        /// </summary>
        private int char3DModule
        {
            set
            {
                if (_char3DModule != -1 && value == _char3DModule) return;
                _char3DModule = value;
                var go = onUpdateRImgByID(10, value, "CharacterStage");
                if (go != null) { _ui3DModle = go.GetComponent<CharacterStage>(); }
                else { _ui3DModle.UpdateModel(value); }
                PlayAnim3DModel();
                PlayAnim3DModel();
            }
        }
        #endregion

        public UIBinderCharaCreate(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        #region 成员方法

        public override void OnStart()
        {
            base.OnStart();
            UINotifyMgr.Broadcast("UI_Chara-CreateEnterOrExit", true);
            _careerList = UIFeatureChara.GetProfs();
            profs = UIFeatureChara.GetCareerTypeList();
            // Descriptions are appended in the order of profs, so _jobDescs[i] is the description
            // of profs[i].
            profs.ForEach(a => _jobDescs.Add(a.description));
            hasClickedEnterBtn = false;
            onUpdateName(17, DataParserHelper.getMessage(4314));
            onUpdateTxt(5, DataParserHelper.getMessage(4587));
            onUpdateTxt(6, DataParserHelper.getMessage(4588));
            onUpdateTxt(7, DataParserHelper.getMessage(4589));
            _titleSelectIcon = DataParserHelper.getMessage(4590);
            _titleNaming = DataParserHelper.getMessage(4591);
            _placeHolder = DataParserHelper.getMessage(4592);
            // Caps input widget 4 at 12, the same bound that CheckNameSize checks with
            // CalWordsLength.
            onUpdateIptLimit(4, 12);
            _charaName = string.Empty;
            _namingIpt = _charaName;
            onUpdateGroupIdx(13, 0);
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.LoadCheckDialog_Notify(
                DataParserHelper.getMessage(4598),
                new Dictionary<UIEnum_CheckDlgBtnType, string> {
                    {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) },
                    {UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016) }
                }, (UIEnum_CheckDlgBtnType btn) =>
                    {
                        // Only Confirm closes this panel and reloads the login main or
                        // character-select UI; any other button leaves creation open.
                        if (btn == UIEnum_CheckDlgBtnType.Confirm)
                        {
                            WelriLix.Module.UI.UIHub.instance.CloseUI(insID);
                            UIScene_Login.instance.CheckToReloadLoginMainOrCharaSelectUI();
                        }
                    }
            );
        }
        public override void OnEnd()
        {
            base.OnEnd();
            UINotifyMgr.Broadcast("UI_Chara-CreateEnterOrExit", false);
            // Resetting the sentinels makes the next SetJobInfo treat any job, even the same
            // index, as new and reload its model.
            _curJobIdx = -1;
            curAvatarsConIdx = -1;
            _char3DModule = -1;
            if (hasClickedEnterBtn)
            {
                UIScene_Login.instance.CleanLoginScene();
            }
        }
        private void InitProfAvatars(int idx)
        {
            // Reads _careerList[_curJobIdx], so _curJobIdx must already be set, as SetJobInfo does
            // before it calls ShowAvatarsCon.
            List<AvatarItem> preItems =  GameSystem.ItemSystem.ItemManager.GetFreeAvatarsByCharacter(_careerList[_curJobIdx].CharaClass);
            // Container index 0 fills list widget 3 and index 1 fills list widget 16; any other
            // index fills nothing.
            if (idx == 0) onUpdateLst(3, preItems);
            else if (idx == 1) onUpdateLst(16, preItems);
        }
        private void ShowAvatarsCon()
        {
            // The first call hides cons[1] and shows cons[0]. Each later call hides the current
            // container and flips the index with modulo 2, so 0 becomes 1 and 1 becomes 0, and
            // each job change alternates containers.
            if (curAvatarsConIdx == -1)
            {
                onUpdateState_ShowOrHide(cons[1], false);
                curAvatarsConIdx = 0;
            }
            else
            {
                onUpdateState_ShowOrHide(cons[curAvatarsConIdx], false);
                curAvatarsConIdx++;
                curAvatarsConIdx %= 2;
            }
            onUpdateState_ShowOrHide(cons[curAvatarsConIdx], true);
            InitProfAvatars(curAvatarsConIdx);
        }
        public void SetJobInfo(int jobidx)
        {
            // Picking the job that is already selected does nothing; the -1 sentinel lets the
            // first pick through, including index 0.
            if (_curJobIdx != -1 && _curJobIdx == jobidx) return;
            _curJobIdx = jobidx;
            _careerImg = _jobIcons[jobidx];
            _careerNameImg = _jobNames[jobidx];
            if (_ui3DModle != null) { _ui3DModle.Release(); }
            char3DModule = (int)_careerList[jobidx].CharaClass;
            _desc = _jobDescs[jobidx];
            _p = _careerList[_curJobIdx];
            ShowAvatarsCon();
            avatarIcons = GameSystem.ItemSystem.ItemManager.GetFreeAvatarsByCharacter(_p.CharaClass);
            // Defaults the selection to the first free avatar when the class has any; otherwise
            // _selectAvatar keeps its previous value.
            if(avatarIcons != null && avatarIcons.Count > 0) { SelectIconIdx(0); }
        }

        public void SelectIconIdx(int idx)
        {
            if (curAvatarsConIdx == 0) onUpdateLstFocus(3, idx);
            else if (curAvatarsConIdx == 1) onUpdateLstFocus(16, idx);
            // idx must be a valid index into avatarIcons; the icon name chosen here is what
            // ConfirmCharaInfo sends.
            _selectAvatar = avatarIcons[idx].IconName;
        }
        public void ConfirmCharaInfo()
        {
            bool tempEnable = UIHudText_ValsChangeTip.instance.isEnable;
            UIHudText_ValsChangeTip.instance.isEnable = true;
            // isConfirmRegister blocks repeat submissions: it stays true after a create request is
            // sent, and every failed check or ResetRegisterBtn clears it.
            if (!isConfirmRegister)
            {
                isConfirmRegister = true;
                //安全检查
                if (!UIFeatureCommon.HasIllegalChar(_charaName)
                    && !UIFeatureCommon.IsSensitiveWord(_charaName)) //是否有敏感词
                {
                    //安全检查
                    if (_charaName.Length > 0 && !UIFeatureGuild.IsNumber(_charaName))
                    {
                        string accountToken = DataStorage.Instance.my_account_info.account_token;
                        Protocol_login.CreateCharacter(accountToken, _charaName, _selectAvatar, (int)_p.CharaClass);
                    }
                    else if (_charaName.Length > 0)
                    {
                        isConfirmRegister = false;
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4371), 400);
                    }
                    else
                    {
                        isConfirmRegister = false;
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4372), 400);
                    }
                }
                else
                {
                    isConfirmRegister = false;
                    string content = DataParserHelper.getMessage(4373);
                    // hasEnter is set true only around the Show call and then restored, so the
                    // lobby flag is the same afterwards.
                    bool temp = UIScene_Lobby.instance.hasEnter;
                    UIScene_Lobby.instance.hasEnter = true;
                    UIHudText_ValsChangeTip.instance.Show(content, 400);
                    UIScene_Lobby.instance.hasEnter = temp;
                }
            }
            UIHudText_ValsChangeTip.instance.isEnable = tempEnable;
        }
        /// <summary>
        /// 设置角色名称
        /// </summary>
        /// <param name="charaName"></param>
        public void SetName(string charaName)
        {
            _charaName = charaName;
        }
        /// <summary>
        /// 检测角色名称长度
        /// </summary>
        /// <param name="charaName"></param>
        public void CheckNameSize(string charaName)
        {
            // A name of length 12 or less by CalWordsLength is accepted. A longer one puts the
            // last accepted name back into the input, e.g. if Abc was accepted, a 13-length entry
            // brings back Abc.
            if (UIFeatureCommon.CalWordsLength(charaName) <= 12)
                _charaName = charaName;
            else
                _namingIpt = _charaName;
        }
        /// <summary>
        /// 尝试进入游戏
        /// </summary>
        public void TryEnterGame()
        {
            // Both calls take the last player slot, Count - 1, as the character to enter.
            UIFeatureAccount.SetCharaSelectIdx2EnterGame(AccountManager.Instance.PlayerSlots.Count - 1);
            _curCharaID = UIScene_Login.instance.SelectChar4EnterGame(AccountManager.Instance.PlayerSlots.Count - 1);
            // An ID above 0 means a character was found; any other value shows message 4593 in a
            // dialog with only a confirm button.
            if (_curCharaID > 0)
            {
                if (!hasClickedEnterBtn)
                {
                    hasClickedEnterBtn = true;
                    UIScene_Login.instance.EnterCharacterSelect(_curCharaID);
                }

            }
            else
            {
                UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4593), new Dictionary<UIEnum_CheckDlgBtnType, string> { { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) } }, null);
            }
        }
        /// <summary>
        /// 重置
        /// </summary>
        public void ResetRegisterBtn()
        {
            isConfirmRegister = false;
        }

        /// <summary>
        /// 旋转3D模型
        /// </summary>
        /// <param name="deltaRotate"></param>
        public void Rotate3DModel(float deltaRotate)
        {
            if (_ui3DModle != null)
            {
                _ui3DModle.RotateActor(deltaRotate, true);
            }
        }

        /// <summary>
        /// 模型动作播放
        /// </summary>
        public void PlayAnim3DModel()
        {
            if(_ui3DModle != null)
            {
                _ui3DModle.TriggerAnimation();
            }
        }
        #endregion


    }
}
