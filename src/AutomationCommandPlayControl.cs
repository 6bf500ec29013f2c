/// <summary>
/// Handles commands that steer playback of the running task: waiting, assigning a computed value,
/// stepping backward or forward, and jumping to a command. Each claimed command is marked
/// successful here. The stepping and jumping commands pause the manager around the change and
/// resume it only if it was playing before.
/// </summary>
public class AutomationCommandPlayControl
{
    public static bool Execute(automation_command_config command)
    {
        bool failed = false;
        string command_name = AutomationCommandHelper.parseCommandBody(command.command_string);
        var command_args = AutomationCommandHelper.parseCommandArgs(command.command_string);

        if (command_name == "Wait")
        {
            float count = 1;

            if (command_args.Count >= 1)
            {
                // Defaults to 1 with no argument; an unparseable argument becomes 0.
                float.TryParse(command_args[0], out count);
            }

            AutomationManager.Instance.getTask().extra_waittime = count;
            failed = true;
            CommandDone();
        }
        
        if (command_name == "Set")
        {
            // The output name is taken first, then the value goes to InputCallback. For example,
            // "Set 2*3 To %n%" makes n the target and passes "6". An argument without an operator,
            // such as "5", is passed as it is.
            AutomationCommandHelper.setCommandOutput(command.command_string);
            if (command_args.Count >= 1)
            {
                AutomationManager.Instance.InputCallback(
                    AutomationCommandHelper.parseBasicMath(command_args[0]));
            }

            failed = true;
            CommandDone();
        }

        if (command_name == "Backward")
        {
            CommandDone();
            int count = 1;

            if (command_args.Count >= 1)
            {
                int.TryParse(command_args[0], out count);
            }

            // The playing state is saved before Pause, so Play is called afterwards only if the
            // task was running. count is 1 by default and 0 when the argument is unparseable.
            bool pause_flag = AutomationManager.Instance.isPlaying();
            AutomationManager.Instance.Pause();

            for (int i = 0; i < count; i++)
            {
                AutomationManager.Instance.Backaward();
            }

            if (pause_flag)
            {
                AutomationManager.Instance.Play();
            }

            failed = true;
        }

        if (command_name == "Forward")
        {
            CommandDone();
            int count = 1;

            if (command_args.Count >= 1)
            {
                int.TryParse(command_args[0], out count);
            }

            bool pause_flag = AutomationManager.Instance.isPlaying();
            AutomationManager.Instance.Pause();
            for (int i = 0; i < count; i++)
            {
                AutomationManager.Instance.Forward();
            }

            if (pause_flag)
            {
                AutomationManager.Instance.Play();
            }

            failed = true;
        }

        if (command_name == "Goto")
        {
            CommandDone();
            // The default target is 1, and the argument is compared with command ids, not with
            // positions.
            int line_number = 1;

            if (command_args.Count >= 1)
            {
                int.TryParse(command_args[0], out line_number);
            }

            var task = AutomationManager.Instance.getTask();

            if (task != null)
            {
                var command_ids = task.config.command.getIntListFromString();
                // new_index counts from 1 and includes only ids found in the command table. With a
                // list "5,9,12" whose ids all exist, Goto(9) sets current_command_index to 2.
                int new_index = 1;

                foreach (var command_id in command_ids)
                {
                    if (PrototypeStorage.Instance.dict_automation_command_config.ContainsKey(command_id))
                    {
                        if (command_id == line_number)
                        {
                            bool pause_flag = AutomationManager.Instance.isPlaying();
                            AutomationManager.Instance.Pause();
                            task.current_command_index = new_index;
                            if (pause_flag)
                            {
                                AutomationManager.Instance.Play();
                            }
                            // If no id matches, or there is no task, the command stays unclaimed
                            // and goes on to the Input, Link, Console, Log and Custom handlers,
                            // even though SUCCESS is already set.
                            failed = true;
                        }
                        new_index++;
                    }
                }
            }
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
