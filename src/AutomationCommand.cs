/*
 * Dispatches one automation command by offering it to a fixed sequence of handlers. Each handler
 * returns true when it claims the command, and every later handler is then skipped. A claiming
 * handler sets the command status itself, or leaves it to a callback or to later input. Only when
 * no handler claims the command does CommandDone mark it a success with an empty message.
 */
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using UnityEngine;

public class AutomationCommand
{
    /// <summary>
    /// Hands the command to the TryCommand chain and always returns true.
    /// </summary>
    public static bool ExecuteCommand(automation_command_config command)
    {
        TryCommand(command);
        return true;
    }

    private static void TryCommand(automation_command_config command)
    {
        bool failed = false;
        // An earlier handler wins, so a name that is also a protocol name never reaches the UI,
        // input or console handlers.
        if (failed == false) failed = AutomationCommandProtocol.Execute(command);
        if (failed == false) failed = AutomationCommandUIClick.Execute(command);
        if (failed == false) failed = AutomationCommandUIAction.Execute(command);
        if (failed == false) failed = AutomationCommandPlayControl.Execute(command);
        if (failed == false) failed = AutomationCommandInput.Execute(command);
        if (failed == false) failed = AutomationCommandLink.Execute(command);
        if (failed == false) failed = AutomationCommandConsole.Execute(command);
        if (failed == false) failed = AutomationCommandLog.Execute(command);
        if (failed == false) failed = AutomationCommandCustom.Execute(command);
        if (failed == false) CommandDone();
    }

    private static void CommandDone()
    {
        AutomationManager.Instance.setCommandStatus(AutomationManager.AUTOMATION_STATUS.SUCCESS, string.Empty);
    }

    private static void CommandFailed(string result = "")
    {
        AutomationManager.Instance.setCommandStatus(AutomationManager.AUTOMATION_STATUS.ERROR, result);
    }
}
