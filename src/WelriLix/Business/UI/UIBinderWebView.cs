/*
 * Shows a titled web page in a panel: SetInfo writes the title, creates the web view and keeps
 * both its object and the close callback. OnBtnClose shuts the panel through UIHub and then runs
 * the callback, and OnEnd destroys the web view object.
 */
using System;
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// A web page in a panel, with its title; closing it tells the opener.
    /// </summary>
    public class UIBinderWebView : UIBinder
    {
        private Action onClose;
        private GameObject web;

        public UIBinderWebView( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public void SetInfo( string title, string url, Action onClose )
        {
            this.onClose = onClose;
            onUpdateTxt( (int)UIHandler.Objs_WebView.Txt_Title, title );
            web = onUpdateWebView( (int)UIHandler.Objs_WebView.Con_Web, url );
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI( insID );
            // This runs only after CloseUI, so the opener hears of the close once the panel is
            // already shut; a null callback is skipped.
            if ( onClose != null )
            {
                onClose();
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();
            if ( web != null )
            {
                UnityEngine.Object.Destroy( web );
            }
        }
    }
}
