/*
 * Handles Log and SaveLog by sending the command's log content, description and name to the server
 * through Protocol_gm.GMSaveAutomationLog, then marks the command a success at once.
 */
using UnityEngine;

public class AutomationCommandLog
{
    public static bool Execute(automation_command_config command)
    {
        bool failed = false;
        string command_name = AutomationCommandHelper.parseCommandBody(command.command_string);

        var command_args = AutomationCommandHelper.parseCommandArgs(command.command_string);

        if (command_name == "Log" || command_name == "SaveLog")
        {
            // Placeholders in the content and description are resolved when the log is sent, so
            // they record the parameter values current at that moment.
            string content = AutomationCommandHelper.replaceString(command.log_content);
            string description = AutomationCommandHelper.replaceString(command.description);
            string name = command.name;
            // A first argument replaces the configured command name; for example, "Log(run1)"
            // sends the name "run1".
            if (command_args.Count > 0)
            {
                name = command_args[0];
            }

            Protocol_gm.GMSaveAutomationLog(content, description, name);
            failed = true;
        }

        if (failed)
        {
            CommandDone();
        }

        return failed;
    }

    private static void CommandDone()
    {
        AutomationManager.Instance.setCommandStatus(AutomationManager.AUTOMATION_STATUS.SUCCESS, string.Empty);
    }

    private static void CommandFailed()
    {
        AutomationManager.Instance.setCommandStatus(AutomationManager.AUTOMATION_STATUS.ERROR, string.Empty);
    }
}
