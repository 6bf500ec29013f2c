/*
 * Runs a dialog panel that closes itself on the close button. When an arena cooldown entry is
 * pending in TD.val, it also fills the name and text with a cooldown message.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util.Log;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// For: 对话气泡面板，一般用于显示故事驱动对话内容。
/// </summary>
namespace WelriLix.Business.UI
{
    public class UIBinderDialogMode : UIBinder
    {
        public UIBinderDialogMode(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            if (TD.val.ContainsKey("ArenaCompetion_CoolDownTime"))
            {
                // The entry is removed once used, so a later opening without a new entry leaves
                // the text untouched.
                TD.val.Remove("ArenaCompetion_CoolDownTime");
                // The text is message 4184 followed by the string from GetGameOverCoolDownTimeStr.
                onUpdateTxt(UIPComn.Id3, DataParserHelper.getMessage(4184) + UIFeatureArena.GetGameOverCoolDownTimeStr());
                onUpdateName(UIPComn.Id1, DataParserHelper.getMessage(4015));
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }
    }
}
