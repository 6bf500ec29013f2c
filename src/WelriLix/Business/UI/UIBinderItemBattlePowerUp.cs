/*
 * List item for one battlepower_up_config. The config's type (1 to 9) picks the label text, the
 * feature-unlock id watched on Id5 and Id6, and up to two "new"-marker keys for Id3 and Id4.
 * has_new_flag decides whether those markers are registered, and OnEnd removes every key that is
 * not empty. ToJump closes FightPowerLevelUpNotify and opens the configured panel.
 */
using WelriLix.Module.UI;
using WelriLix.Util.Log;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderItemBattlePowerUp : UIBinder
    {
        battlepower_up_config battlepowerupConfig;
        /// <summary>
        /// An empty key means no marker. OnEnd compares against string.Empty, so these stay empty
        /// for types that set no key.
        /// </summary>
        string NewKey = string.Empty;
        string NewKey1 = string.Empty;
        public UIBinderItemBattlePowerUp(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        #region IUIBinder

        public override void OnStart(object info)
        {
            base.OnStart(info);

            // The icon is set before the type checks, so a type outside 1 to 9 gets only the icon
            // and no label.
            battlepowerupConfig = info as battlepower_up_config;
            onUpdateImg(UIPComn.Id1, battlepowerupConfig.icon);
            if (battlepowerupConfig.type == 1)
            {
                NewKey = "37";
                UIFeatureUnlock.Add(21, insID, UIPComn.Id5, UIPComn.Id6);
                onUpdateTxt(UIPComn.Id2, DataParserHelper.getMessage(4443));
            }
            else if (battlepowerupConfig.type == 2)
            {
                NewKey = "1036";
                UIFeatureUnlock.Add(22, insID, UIPComn.Id5, UIPComn.Id6);
                onUpdateTxt(UIPComn.Id2, DataParserHelper.getMessage(4444));
            }
            else if (battlepowerupConfig.type == 3)
            {
                NewKey = "40";
                onUpdateTxt(UIPComn.Id2, DataParserHelper.getMessage(4445));
                UIFeatureUnlock.Add(18, insID, UIPComn.Id5, UIPComn.Id6);
            }
            else if (battlepowerupConfig.type == 4)
            {
                // Type 4 registers no unlock watcher and no key; it only hides Id5.
                onUpdateTxt(UIPComn.Id2, DataParserHelper.getMessage(4446));
                onUpdateState_ShowOrHide(UIPComn.Id5, false);
            }
            else if (battlepowerupConfig.type == 5)
            {
                // Types 5 and 6 share unlock id 15 and hide Id5 right after registering it.
                NewKey = "8";
                UIFeatureUnlock.Add(15, insID, UIPComn.Id5, UIPComn.Id6);
                onUpdateTxt(UIPComn.Id2, DataParserHelper.getMessage(4447));
                onUpdateState_ShowOrHide(UIPComn.Id5, false);
            }
            else if (battlepowerupConfig.type == 6)
            {
                // Type 6 is the only type with a second key, so only it can register a marker on
                // Id4.
                NewKey = "9";
                NewKey1 = "10";
                UIFeatureUnlock.Add(15, insID, UIPComn.Id5, UIPComn.Id6);
                onUpdateTxt(UIPComn.Id2, DataParserHelper.getMessage(4448));
                onUpdateState_ShowOrHide(UIPComn.Id5, false);
            }
            else if (battlepowerupConfig.type == 7)
            {
                // Types 7 to 9 set no key, so when has_new_flag is not zero, both Id3 and Id4 are
                // hidden.
                UIFeatureUnlock.Add(3, insID, UIPComn.Id5, UIPComn.Id6);
                onUpdateTxt(UIPComn.Id2, DataParserHelper.getMessage(4449));
            }
            else if (battlepowerupConfig.type == 8)
            {
                UIFeatureUnlock.Add(24, insID, UIPComn.Id5, UIPComn.Id6);
                onUpdateTxt(UIPComn.Id2, DataParserHelper.getMessage(4450));
            }
            else if (battlepowerupConfig.type == 9)
            {
                UIFeatureUnlock.Add(3, insID, UIPComn.Id5, UIPComn.Id6);
                onUpdateTxt(UIPComn.Id2, DataParserHelper.getMessage(4451));
            }
            // Example: type 6 with has_new_flag 1 registers "9" on Id3 and "10" on Id4. Type 1
            // with flag 1 registers "37" on Id3 and hides Id4.
            if (battlepowerupConfig.has_new_flag == 0)
            {
                onUpdateState_ShowOrHide(UIPComn.Id3, false);
                onUpdateState_ShowOrHide(UIPComn.Id4, false);
            }
            else
            {
                if (NewKey != string.Empty)
                {
                    UIFeatureNew.instance.Add(NewKey, insID, UIPComn.Id3);
                }
                else
                {
                    onUpdateState_ShowOrHide(UIPComn.Id3, false);
                }
                if (NewKey1 != string.Empty)
                {
                    UIFeatureNew.instance.Add(NewKey1, insID, UIPComn.Id4);
                }
                else
                {
                    onUpdateState_ShowOrHide(UIPComn.Id4, false);
                }
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();
            // Removal uses the same key, insID and widget id that were passed to Add.
            if (NewKey != string.Empty)
            {
                UIFeatureNew.instance.Remove(NewKey, insID, UIPComn.Id3);
            }
            if (NewKey1 != string.Empty)
            {
                UIFeatureNew.instance.Remove(NewKey1, insID, UIPComn.Id4);
            }
        }

        #endregion

        public void ToJump()
        {
            // The notice panel is closed by its panel type before the jump.
            UIHub.instance.CloseUI(UIPanelType.FightPowerLevelUpNotify);
            // 0 is passed to JumpTo as it is, and a positive ui_panel_arg is reduced by one, so 3
            // → 2. A negative value causes no jump.
            if (battlepowerupConfig.ui_panel_arg == 0)
            {
                UIFeatureCommon.JumpTo(battlepowerupConfig.ui_panel, battlepowerupConfig.ui_panel_arg);
            }
            else if (battlepowerupConfig.ui_panel_arg > 0)
            {
                UIFeatureCommon.JumpTo(battlepowerupConfig.ui_panel, battlepowerupConfig.ui_panel_arg - 1);
            }
        }
    }
}
