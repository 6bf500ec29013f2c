/*
 * Shows one system mail entry. OnStart reads a MailItem, registers a UIFeatureNew key built from
 * its id, fills the title and content, and shows the detail element only when the mail's URL is
 * not "0". onDetail sends a read notice if that key still has a pending tip, then opens the URL in
 * a web view. OnEnd removes the registration.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemSystem : UIBinder
    {
        MailItem _MailInfo;
        bool _HaveDetail;
        string _NotifyNewKey = string.Empty;
        #region Property
        string _Title { set { onUpdateTxt(1, value); } }
        string _Content { set { onUpdateTxt(2, value); } }
        bool HaveDetail
        {
            get { return _HaveDetail; }
            set
            {
                _HaveDetail = value;
                if (_HaveDetail)
                    onUpdateState(3, UIStateType.Show);
                else
                    onUpdateState(3, UIStateType.Hide);
            }
        }
        #endregion

        /// <summary>
        /// UIBinderItemSystem Constructor
        /// </summary>
        /// <param name="uiPanelType">UI panel type</param>
        /// <param name="instanceID">Instance id</param>
        public UIBinderItemSystem(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        
        /// <summary>
        /// This event will be called after controller start.
        /// You can send data(info) to UIBinder or request controller.
        /// </summary>
        /// <param name="info">The mail item</param>
        public override void OnStart(object info)
        {
            base.OnStart(info);
            _MailInfo = (MailItem)info;
            // The key is "2_" followed by the mail id, so id 57 gives "2_57". onDetail and OnEnd
            // use the same string.
            _NotifyNewKey = "2_" + _MailInfo.Id.ToString();
            UIFeatureNew.instance.Add(_NotifyNewKey, insID, 4, false);
            _Title = _MailInfo.Title;
            _Content = _MailInfo.ContentText;
            // A URL of exactly "0" hides element 3. Any other value, including empty or null,
            // shows it.
            if (_MailInfo.URL != "0")
                HaveDetail = true;
            else
                HaveDetail = false;
        }
        public void onDetail()
        {
            if (UIFeatureTips.getTipsValue(_NotifyNewKey) > 0)
                Protocol_character.TipsRead((int)TipsReadType.EmailSys, _MailInfo.Id.ToString());
            WelriLix.Module.UI.UIHub.instance.LoadWebViewUI(_MailInfo.Title, _MailInfo.URL, null);
        }
        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(_NotifyNewKey, insID, 4, false);
        }
    }
}
