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
            failed = true;
            if (HttpManager.is_busy)
            {
                ProtocolManager.SetHttpCallback(CommandDone, CommandFailed);
            }
            else
            {
                CommandDone();
            }
        }
        // Claims the command once the console has run it, so the HTTP callback above decides the
        // status and the chain's own CommandDone does not.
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
