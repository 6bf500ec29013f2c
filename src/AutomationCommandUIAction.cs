/*
 * Handles CloseCheckDialog by closing the check dialog panel through UIHub and marking the command
 * a success at once. Any other name is left for later handlers.
 */
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using UnityEngine;
using UnityEngine.UI;

public class AutomationCommandUIAction
{
    public static bool Execute(automation_command_config command)
    {
        bool failed = false;

        string command_name = AutomationCommandHelper.parseCommandBody(command.command_string);

        var command_args = AutomationCommandHelper.parseCommandArgs(command.command_string);

        if (command_name == "CloseCheckDialog")
        {
            WelriLix.Module.UI.UIHub.instance.CloseUI(UIPanelType.CheckDialog);
            failed = true;
        }

        if (failed == true)
        {
            CommandDone();
        }

        return failed;
    }

    private static void CommandDone()
    {
        AutomationManager.Instance.setCommandStatus(AutomationManager.AUTOMATION_STATUS.SUCCESS,
            string.Empty);
    }

    private static void CommandFailed()
    {
        AutomationManager.Instance.setCommandStatus(AutomationManager.AUTOMATION_STATUS.ERROR, string.Empty);
    }
}
