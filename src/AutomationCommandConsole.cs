using System;

public class AutomationCommandConsole
{
    public static bool Execute(automation_command_config command)
    {
        bool failed = false;

        // When the console takes the command and an HTTP request is pending, the status is
        // reported from the HTTP callback. Otherwise success is reported at once.
        if (CUDLR.Console.Run(command.command_string))
        {
            if (HttpManager.is_busy)
            {
                ProtocolManager.SetHttpCallback(CommandDone, CommandFailed);
            }
            else
            {
                CommandDone();
            }
        }
        // Always returns false, so the chain goes on to the later handlers even after the console
        // has run the command.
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
