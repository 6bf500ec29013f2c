/*
 * Handles commands that ask for user input. Each recognized name broadcasts a notification for its
 * prompt, sets a default output parameter and claims the command without setting its status.
 */
using System.Collections.Generic;
using WelriLix.Util.Notify;
using UnityEngine;

public class AutomationCommandInput
{
    public static bool Execute(automation_command_config command)
    {
        bool failed = false;
        string command_name = AutomationCommandHelper.parseCommandBody(command.command_string);
        var command_args = AutomationCommandHelper.parseCommandArgs(command.command_string);

        if (command_name == "ConfirmBox")
        {
            NotifyMgr.Broadcast("AutomationConfirmBox");
            // Each default name is only a fallback: setCommandOutput at the end replaces it when
            // the command ends in "To %name%".
            AutomationManager.Instance.to_parameter = "default_confirm";
            failed = true;
        }

        if (command_name == "InputRange")
        {
            // Missing arguments keep the defaults 1, 100 and 1. An argument that is present but
            // unparseable becomes 0, because TryParse writes 0 on failure.
            int min = 1, max = 100, count = 1;

            if (command_args.Count >= 1)
            {
                int.TryParse(command_args[0], out min);
            }

            if (command_args.Count >= 2)
            {
                int.TryParse(command_args[1], out max);
            }

            if (command_args.Count >= 3)
            {
                int.TryParse(command_args[2], out count);
            }
            
            NotifyMgr.Broadcast<int, int, int>("AutomationInputRange", min, max, count);
            AutomationManager.Instance.to_parameter = "default_range";
            failed = true;
        }

        if (command_name == "InputEnum")
        {
            // The whole parsed argument list goes out with the broadcast.
            NotifyMgr.Broadcast<List<string>>("AutomationInputEnum", command_args);
            AutomationManager.Instance.to_parameter = "default_enum";
            failed = true;
        }

        if (command_name == "InputString")
        {
            NotifyMgr.Broadcast("AutomationInputString");
            AutomationManager.Instance.to_parameter = "default_string";
            failed = true;
        }

        if (failed)
        {
            AutomationCommandHelper.setCommandOutput(command.command_string);
        }

        return failed;
    }
}
