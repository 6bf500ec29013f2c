/*
 * Runs the mail panel, which has two tabs: player mail and system mail. OnStart sets the labels,
 * registers four UIFeatureNew badges and, when PlayerManager.Instance exists, sets group 2 to
 * index 0. SelectTab rebuilds both lists from MailMgr on every call, shows the chosen tab's list
 * and marks that tab as read. The read notice for a tab is sent later, either when the other tab
 * is chosen or when OnEnd runs. UpdateAllMail redraws the current tab, and ReceiveAll asks the
 * server to claim all mail.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderMailMain : UIBinder
    {
        /// <summary>
        /// Last selected tab index, 0 or 1. UpdateAllMail selects it again, and it starts at 0.
        /// </summary>
        private int _mode;
        /// <summary>
        /// Set once the matching tab has been shown. That tab's read notice goes out only after
        /// this is true and its tip value is above zero.
        /// </summary>
        private bool _HaveReadMail;
        private bool _HaveReadSystemMail;
        private List<MailItem> _MailList = new List<MailItem>();
        private List<MailItem> _SysMailList = new List<MailItem>();

        string _NewMailKey = "1001";
        string _NewSystemMailKey = "1002";
        #region Property
        /// <summary>
        /// Replaces %num% in the localized text with the count, so 5 mails puts "5" where %num%
        /// was.
        /// </summary>
        int _MailCount          { set { string sMailCount = DataParserHelper.getMessage((int)LocalText.Title_Mail_MyMailCount); onUpdateTxt(1, sMailCount.Replace("%num%", value.ToString())); } }
        string _ReceiveAll      { set { onUpdateTxt(9, value); } }
        #endregion

        /// <summary>
        /// UIBinderMailMain Constructor
        /// </summary>
        /// <param name="uiPanelType">UI panel type</param>
        /// <param name="instanceID">Instance id</param>
        public UIBinderMailMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        /// <summary>
        /// This event will be called after controller start.
        /// You can send data(info) to UIBinder or request controller.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            _ReceiveAll = DataParserHelper.getMessage((int)LocalText.Mail_Recive_ALL); 
            _HaveReadMail = false;
            _HaveReadSystemMail = false;
            UIFeatureNew.instance.Add(_NewMailKey, insID, 3, false);
            UIFeatureNew.instance.Add(_NewMailKey, insID, 10, true);
            UIFeatureNew.instance.Add(_NewSystemMailKey, insID, 4, false);
            UIFeatureNew.instance.Add(_NewSystemMailKey, insID, 11, true);
            onUpdateGroupNames(2, new List<string>() {DataParserHelper.getMessage((int)LocalText.Title_Mail_MyMail), DataParserHelper.getMessage((int)LocalText.Title_Mail_SystemMail) });
            onUpdateTxt(12, DataParserHelper.getMessage((int)LocalText.Title_Mail_MyMail));
            onUpdateTxt(13, DataParserHelper.getMessage((int)LocalText.Title_Mail_SystemMail));
            onUpdateTxt(15, DataParserHelper.getMessage((int)LocalText.Tips_MailSys_NoMail));
            onUpdateTxt(17, DataParserHelper.getMessage((int)LocalText.Tips_Mail_NoMail));
            if (GameSystem.PlayerManager.Instance != null)
            {
                onUpdateGroupIdx(2, 0);
            }
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
        public void SelectTab(int index)
        {
            // Both list containers are hidden first, so only the one the switch shows is visible.
            // An index other than 0 or 1 leaves both hidden but still stores it in _mode.
            onUpdateState(5, UIStateType.Hide);
            onUpdateState(6, UIStateType.Hide);
            // Both lists are refreshed whichever tab is chosen, so the count and the empty markers
            // of both tabs stay current.
            UpdateMailList();
            UpdateSystemMailList(); 
            _mode = index;
            switch (index)
            {
                case 0:
                    _HaveReadMail = true;
                    // Choosing tab 0 sends the system-mail read notice if the system tab has been
                    // shown since OnStart.
                    checkReadSystemMail();        
                    onUpdateState(5, UIStateType.Show);
                    onUpdateLst<MailItem>(7, _MailList);
                    break;
                case 1:
                    _HaveReadSystemMail = true;
                    checkReadMail();
                    onUpdateState(6, UIStateType.Show);
                    onUpdateLst<MailItem>(8, _SysMailList);
                    break;
            }
       
        }
        public void checkReadSystemMail()
        {
                if (_HaveReadSystemMail && UIFeatureTips.getTipsValue(_NewSystemMailKey)>0)
                    Protocol_character.TipsRead((int)TipsReadType.EmailSys, string.Empty);
        }
        public void checkReadMail()
        {
                if (_HaveReadMail && UIFeatureTips.getTipsValue(_NewMailKey) > 0)
                    Protocol_character.TipsRead((int)TipsReadType.Email, string.Empty);
        }
        public void ReceiveAll()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            // With no player mail, the fail sound plays and no request is sent. System mail is not
            // counted here.
            if (_MailList.Count == 0)
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                return;
            }
            Protocol_utility.OpenEmail(0);//0 receive all  1 single receive
            AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TASK_REWARD);
        }
        public void UpdateMailList()
        {
            GameSystem.PlayerManager.Instance.MailMgr.GetMails(MailType.Normal);
            _MailList.Clear();
            // Copies the manager's normal mail list in reverse, so the last stored mail comes
            // first.
            for (int i = GameSystem.PlayerManager.Instance.MailMgr.Mails[MailType.Normal].Mails.Count - 1; i >= 0; i--)
                _MailList.Add(GameSystem.PlayerManager.Instance.MailMgr.Mails[MailType.Normal].Mails[i]);
            // Element 14 is shown only when the list is empty.
            onUpdateState_ShowOrHide(14, _MailList.Count == 0);
            _MailCount = _MailList.Count;
        }
        public void UpdateSystemMailList()
        {
            GameSystem.PlayerManager.Instance.MailMgr.GetMails(MailType.System);
            _SysMailList.Clear();
            List<MailItem> _LstSysMail = new List<MailItem>();
            for (int i = GameSystem.PlayerManager.Instance.MailMgr.Mails[MailType.System].Mails.Count - 1; i >= 0; i--)
            {
                // Keeps only system mails whose ExpireTime is later than TimeManager.Now. A mail
                // expiring exactly now is dropped.
                if (GameSystem.PlayerManager.Instance.MailMgr.Mails[MailType.System].Mails[i].ExpireTime.CompareTo(TimeManager.Now) > 0)
                {
                    _LstSysMail.Add(GameSystem.PlayerManager.Instance.MailMgr.Mails[MailType.System].Mails[i]);
                }
            }
            //对要显示的系统邮件进行排序
            _SysMailList = UIFeatureMail.SortSystemMailByTime(_LstSysMail);
            onUpdateState_ShowOrHide(16, _SysMailList.Count == 0);
        }
        public void UpdateAllMail()
        {
            SelectTab(_mode);
        }
        /// <summary>
        /// Removes the same four registrations that OnStart added, then sends any pending read
        /// notices for tabs that were shown. This covers the tab that was viewed last.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(_NewMailKey, insID, 3, false);
            UIFeatureNew.instance.Remove(_NewMailKey, insID, 10, true);
            UIFeatureNew.instance.Remove(_NewSystemMailKey, insID, 4, false);
            UIFeatureNew.instance.Remove(_NewSystemMailKey, insID, 11, true);

            checkReadSystemMail();
            checkReadMail();
        }
    }
}
