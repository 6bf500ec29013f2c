/*
 * A dark background behind a dialog that runs the host panel's callback when it is clicked, at
 * most once per start.
 */
using System;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderDialogBG : UIBinder
    {
        bool hasClickBtn;
        public Action onTriggerHostPanel;

        public UIBinderDialogBG( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public override void OnStart()
        {
            base.OnStart();

            hasClickBtn = false;
        }

        public override void OnEnd()
        {
        }

        /// <summary>
        /// The hasClickBtn flag makes this one-shot until OnStart clears it, so repeated clicks
        /// fire onTriggerHostPanel only once.
        /// </summary>
        public void CloseDialogByDarkBg()
        {
            if ( !hasClickBtn )
            {
                hasClickBtn = true;
                if ( onTriggerHostPanel != null )
                {
                    onTriggerHostPanel();
                }
            }
        }
    }
}
