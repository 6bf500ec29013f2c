/*
 * Holds one task's command list and a 1-based cursor into it, loaded from the command table by
 * initCommands. AutomationManager runs the command at the cursor, reads its status and wait time
 * from here, and advances with CurrentCommandAdd. A task with a parent hands control back to that
 * parent when it runs past its last command, and titles chain up the parent links.
 */
using UnityEngine;
using System.Collections.Generic;


// 单个task流水线

public class AutomationTask {

    public automation_task_config config;

    /// <summary>
    /// Status of the current command as an AutomationCommandStatus value, set by AutomationManager.
    /// </summary>
    public int command_status;
    public List<automation_command_config> command_list = new List<automation_command_config>();
    /// <summary>
    /// 1-based; it is 0 only when the list is empty.
    /// </summary>
    public int current_command_index;
    public AutomationTask parent;
    /// <summary>
    /// Added to the command's wait time and cleared before each run.
    /// </summary>
    public float extra_waittime;
    public string last_error_str = string.Empty;

    /// <summary>
    /// 把task的指令加载到命令行
    /// </summary>
    public void initCommands()
    {
        command_list.Clear();
        List<int> cmds = DataParserHelper.getIntListFromString(config.command);
        // Unknown ids are skipped, so the list can be shorter than the configured id list.
        foreach (int cid in cmds)
        {
            if (PrototypeStorage.Instance.dict_automation_command_config.ContainsKey(cid))
            {
                command_list.Add(PrototypeStorage.Instance.dict_automation_command_config[cid]);
            }
        }
        command_status = (int)AutomationCommandStatus.prepare;
        current_command_index = 1;

        if (command_list.Count == 0)
        {
            current_command_index = 0;
        }
    }

    /// <summary>
    /// 获取task标题
    /// </summary>
    /// <returns></returns>
    public string getTaskName()
    {
        return config.name;
    }

    /// <summary>
    /// 获取返回上级的标题
    /// </summary>
    /// <returns></returns>
    public string getTaskFullName()
    {
        // Parent titles come first, joined with "|", for example "Main[2/5]|Sub[1/3]".
        string pathstr = getTaskName() + getTaskProgress();

        if(parent!=null)
        {
            pathstr = parent.getTaskFullName() + "|" + pathstr;
        }

        return pathstr;
    }
    
    /// <summary>
    /// 获取指令长度  显示在界面上
    /// </summary>
    /// <returns></returns>
    public string getTaskProgress()
    {
        return "[" + current_command_index.ToString() + "/" + command_list.Count.ToString() + "]";
    }

    public automation_command_config getCurrentCommand()
    {
        // Past the end, or at 0 for an empty list, there is no current command.
        if(command_list.Count < current_command_index)
        {
            return null;
        }
        if(current_command_index==0)
        {
            return null;
        }
        // The cursor is 1-based, so index 1 reads element 0.
        return command_list[current_command_index - 1];
    }

    /// <summary>
    /// 获取执行后间隔时间
    /// </summary>
    /// <returns></returns>
    public float getWaitTime()
    {
        if(command_status > (int)AutomationCommandStatus.input && getCurrentCommand()!=null)
        {
            return getCurrentCommand().wait_time + extra_waittime;
        }
        // Before the command has run, or when there is no command, a 1-second default is used.
        return 1.0f;
    }

    /// <summary>
    /// 执行指令
    /// </summary>
    public void RunCurrentCommand()
    {
        if(getCurrentCommand()!=null )
        {
            extra_waittime = 0;
            AutomationManager.Instance.to_parameter =string.Empty;
            AutomationManager.Instance.setCommandStatus(1);
            AutomationCommand.ExecuteCommand(getCurrentCommand());
        }
    }

    /// <summary>
    /// 指令推进
    /// </summary>
    /// <param name="offset"></param>
    public bool CurrentCommandAdd(int offset)
    {
        // The cursor is clamped to 1..Count; with 3 commands, 3 + 1 is held at 3.
        current_command_index += offset;
        if (current_command_index < 1)
        {
            current_command_index = 1;
        }
        if (current_command_index > command_list.Count)
        {
            current_command_index = command_list.Count;

            //子指令执行完推进主指令
            if (parent != null)
            {
                // Past the end, a child task hands control to its parent and marks the parent's
                // current command finished, so the parent's wait and advance follow. Returning
                // true keeps playback going.
                AutomationManager.Instance.setTaskIns(parent);
                AutomationManager.Instance.setCommandStatus((int)AutomationCommandStatus.execute_end);
            }
            else
            {
                // Only a top-level task reports the end, which makes Update pause.
                return false;
            }
        }
        return true;
    }
}
