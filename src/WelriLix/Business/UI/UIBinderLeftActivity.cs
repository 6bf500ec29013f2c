/*
 * Binds the left activity panel. On start it fetches quests from UIFeatureActivity.GetLeftTask and
 * sends them to list slot 1, and UpdateActivity repeats that refresh.
 */
using System.Collections.Generic;

using UnityEngine;

using WelriLix;
using WelriLix.Business.UI;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderLeftActivity : UIBinder
    {
        public UIBinderLeftActivity(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        public override void OnStart()
        {
            base.OnStart();
            this.UpdateActivity();

        }

        public void UpdateActivity()
        {
            List<GameSystem.Quest> activity = UIFeatureActivity.GetLeftTask();
            onUpdateLst(1, activity);
        }

    }
}
