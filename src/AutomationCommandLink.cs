/// <summary>
/// Handles Link(id). It marks the Link command done, then loads the automation task with that id
/// from PrototypeStorage, builds its commands and makes it the running task, with the current task
/// as its parent.
/// </summary>
public class AutomationCommandLink
{
    public static bool Execute(automation_command_config command)
    {
        bool failed = false;
        string command_name = AutomationCommandHelper.parseCommandBody(command.command_string);

        var command_args = AutomationCommandHelper.parseCommandArgs(command.command_string);

        if (command_name == "Link")
        {
            // A Link with no argument is not claimed and moves on to the console, log and custom
            // handlers.
            if (command_args.Count > 0)
            {
                // The Link command is done before the linked task takes over, so that task starts
                // from its first command.
                CommandDone();
                LinkTask(command_args[0]);
                failed = true;
            }
        }

        return failed;
    }

    private static void LinkTask(string task_id_str)
    {
        int task_id = 0;
        int.TryParse(task_id_str, out task_id);

        // An unparseable id becomes 0 and is looked up like any other id. When the lookup or
        // validation fails, the ERROR set here follows the SUCCESS already set in Execute.
        if (PrototypeStorage.Instance.dict_automation_task_config.ContainsKey(task_id) == false)
        {
            CommandFailed();
            return;
        }

        var task_config = PrototypeStorage.Instance.dict_automation_task_config[task_id];

        // A task with no command list is rejected unless it is marked as a catalog.
        if (task_config.command == string.Empty && task_config.is_catalog == 0)
        {
            CommandFailed();
            return;
        }

        AutomationTask task = new AutomationTask();

        task.config = task_config;
        task.initCommands();
        task.parent = AutomationManager.Instance.getTask();

        AutomationManager.Instance.setTaskIns(task);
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
