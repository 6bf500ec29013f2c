/*
 * Plays back configured automation tasks. A lazily created, scene-persistent singleton holds the
 * current AutomationTask, and Update runs the command at the cursor whenever its status is
 * prepare, then waits out that command's wait time scaled by speed before moving the cursor on.
 * Command handlers report results through setCommandStatus, which may pause playback or request a
 * confirm box depending on the command's interrupt mode, and InputCallback feeds typed input into
 * the same path. While AutomationRecord is recording, the display getters show recorded commands
 * instead of the task. setTask syncs the chosen task id to the server, and initTask restores it
 * from the saved settings.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Util.Notify;
using System;


// 自动化管理器

public class AutomationManager : MonoBehaviour
{
    /// <summary>
    /// Results the command handlers report through setCommandStatus: both are past input, so the
    /// run loop waits and moves on; an error also raises the confirm box of interrupting commands.
    /// </summary>
    public static class AUTOMATION_STATUS
    {
        /// <summary>
        /// Plain int forms of the enum values, because command_status and setCommandStatus work
        /// with ints.
        /// </summary>
        public const int SUCCESS = (int)AutomationCommandStatus.execute_end;
        public const int ERROR = (int)AutomationCommandStatus.wait_for_comfirm;
    }

    /// <summary>
    /// Backing field for Instance, filled on first access.
    /// </summary>
    private static AutomationManager _instance;

    /// <summary>
    /// Gates Update. It is cleared by Pause and Stop, and by setCommandStatus for interrupting
    /// commands.
    /// </summary>
    bool is_playing;
    /// <summary>
    /// The task whose cursor Update runs. CurrentCommandAdd may swap it for a parent task through
    /// setTaskIns when a child task runs out of commands.
    /// </summary>
    AutomationTask current_task;
    /// <summary>
    /// The task last passed to setTask. Stop reloads it, which also leaves any child task that
    /// current_task had moved into.
    /// </summary>
    automation_task_config root_task;
    string display_path = string.Empty;

    /// <summary>
    /// Seconds since the last throttled AutomationUpdate broadcast in Update.
    /// </summary>
    float lastupdate;
    /// <summary>
    /// Speed-scaled seconds spent on the current command after it ran. It is compared against
    /// getWaitTime and reset to 0 when the cursor advances.
    /// </summary>
    float timer;
    /// <summary>
    /// Playback multiplier, kept between 0.25 and 8 by SpeedUp and SpeedDown and reset to 1 by
    /// setTask.
    /// </summary>
    float speed = 1;

    /// <summary>
    /// Name under which InputCallback stores the typed value. It is cleared before each command
    /// runs and by setTask; when it is empty, input is stored under "value".
    /// </summary>
    public string to_parameter = string.Empty;

    public static AutomationManager Instance {
        get {
            // The first access creates a GameObject carrying this component and marks it
            // DontDestroyOnLoad, so later accesses return the same manager across scene loads.
            if (_instance == null)
            {
                GameObject obj = new GameObject("AutomationManager");
                _instance = obj.AddComponent<AutomationManager>();
                DontDestroyOnLoad(obj);
            }
            return _instance;
        }
    }

    /// <summary>
    /// 初始化任务（用上次保存在服务器的任务信息）
    /// </summary>
    public void initTask()
    {
        // Without loaded settings nothing is restored and current_task stays as it was.
        if(DataStorage.Instance.my_character_setting_info!=null)
        {
            int task_id = DataStorage.Instance.my_character_setting_info.automation_task_id;
            // An id of 0 or below, or one missing from the task table, restores nothing.
            if (task_id>0 && PrototypeStorage.Instance.dict_automation_task_config.ContainsKey(task_id))
            {
                automation_task_config cfg = PrototypeStorage.Instance.dict_automation_task_config[task_id];
                // The id equals the saved one, so setTask sends no sync request here.
                setTask(cfg);
            }
        }
    }

    /// <summary>
    /// 获取根任务
    /// </summary>
    /// <returns></returns>
    public List<automation_task_config> getRootTask()
    {
        // Keeps every config flagged is_root > 0, in the dictionary's enumeration order.
        List<automation_task_config> results = new List<automation_task_config>();
        foreach(automation_task_config cfg in PrototypeStorage.Instance.dict_automation_task_config.Values)
        {
            if(cfg.is_root>0)
            {
                results.Add(cfg);
            }
        }
        return results;
    }

    /// <summary>
    /// 获取指定任务的子任务
    /// </summary>
    /// <param name="task_id"></param>
    /// <returns></returns>
    public List<automation_task_config> getChildrenTask(int task_id)
    {
        List<automation_task_config> results = new List<automation_task_config>();
        if(PrototypeStorage.Instance.dict_automation_task_config.ContainsKey(task_id))
        {
            automation_task_config cfg = PrototypeStorage.Instance.dict_automation_task_config[task_id];
            // Only catalog entries have children, so a plain task or an unknown id yields an empty
            // list.
            if(cfg.is_catalog>0)
            {
                // Child ids with no config entry are skipped without notice.
                List<int> task_list = DataParserHelper.getIntListFromString(cfg.children);
                foreach(int tid in task_list)
                {
                    if(PrototypeStorage.Instance.dict_automation_task_config.ContainsKey(tid))
                    {
                        results.Add(PrototypeStorage.Instance.dict_automation_task_config[tid]);
                    }
                }

            }
        }
        return results;
    }



    /// <summary>
    /// 获取任务指令的数量 显示在任务list里面
    /// </summary>
    /// <param name="tc"></param>
    /// <returns></returns>
    public string getCommandCount(automation_task_config tc)
    {
        string r =string.Empty;
        int count = 0;
        List<int> cmd = DataParserHelper.getIntListFromString(tc.command);
        // Counts only ids present in the command table, matching what AutomationTask.initCommands
        // would load; three ids with one unknown give "[2]".
        foreach (int cid in cmd)
        {
            if (PrototypeStorage.Instance.dict_automation_command_config.ContainsKey(cid))
            {
                count += 1;
            }
        }
        r = "[" + count.ToString() + "]";
        return r;
    }

    /// <summary>
    /// 通过id列表生成标题
    /// </summary>
    /// <param name="taskid"></param>
    /// <returns></returns>
    public string GetPathByTaskIdList(List<int> taskid)
    {
        string r = string.Empty;
        // Each known name gets a trailing slash, so names A and B give "A/B/". Unknown ids are
        // skipped, and an empty list gives an empty string.
        for (int i = 0; i < taskid.Count; i++)
        {
            if (PrototypeStorage.Instance.dict_automation_task_config.ContainsKey(taskid[i]))
            {
                automation_task_config tc = PrototypeStorage.Instance.dict_automation_task_config[taskid[i]];
                r = r + tc.name + "/";
            }
        }

        return r;
    }

    /// <summary>
    /// 设置执行任务
    /// </summary>
    /// <param name="task"></param>
    /// <param name="path"></param>
    public void setTask(automation_task_config task,string path = "")
    {
        // A fresh AutomationTask is built, so the previous task's cursor, status and parent chain
        // are dropped.
        current_task = new AutomationTask();
        // initCommands reads config, so config must be assigned first.
        current_task.config = task;
        current_task.initCommands();
        display_path = path;
        // Remembered so Stop can restart from this task.
        root_task = task;
        to_parameter = string.Empty;
        speed = 1;

        //保存执行位置
        if(DataStorage.Instance.my_character_setting_info ==null || task.id != DataStorage.Instance.my_character_setting_info.automation_task_id)
        {
            // A sync is sent only when no settings exist or the id differs from the saved one, so
            // re-selecting the saved task sends no request.
            Protocol_character.SyncSetting("automation_task",task.id, 0, 0, 0, 0);
        }
        

    }

    /// <summary>
    /// 快速设置 为response提供方便 临时
    /// </summary>
    /// <param name="task_ins"></param>
    public void setTaskIns(AutomationTask task_ins)
    {
        // Swaps the task without touching its cursor, status, root_task or display path;
        // CurrentCommandAdd uses this to return to a parent task.
        current_task = task_ins;
    }

    public AutomationTask getTask()
    {
        return current_task;
    }

    public string getDisplayPath()
    {
        // While recording there is no task path to show.
        if(isRecording())
        {
            return "--";
        }
        return display_path;
    }

    /// <summary>
    /// 获取当前task标题
    /// </summary>
    /// <returns></returns>
    public string getTaskTitle()
    {
        // While recording, both the title and the command name come from the recorded list instead
        // of the task.
        if (isRecording())
        {
            // The title shows the most recently recorded command, prefixed with "[Rec]".
            if(AutomationRecord.record_commands.Count>0)
            {
                return "[Rec]"+AutomationRecord.record_commands[AutomationRecord.record_commands.Count-1].name;
            }
            return "--";
        }
        if (current_task == null)
        {
            // Restores the saved task lazily so a title exists before one is chosen. If nothing
            // was saved, current_task stays null and "--" is returned.
            initTask();
        }
        if (current_task != null)
        {
            return current_task.getTaskFullName();
        }
        return "--";
    }


    /// <summary>
    /// 获取当前指令的标题
    /// </summary>
    /// <returns></returns>
    public string getCommandName()
    {
        if (isRecording())
        {
            if (AutomationRecord.record_commands.Count > 0)
            {
                return AutomationRecord.record_commands[AutomationRecord.record_commands.Count - 1].command_string;
            }
            return "--";
        }
        if (current_task != null)
        {
            automation_command_config acfg = current_task.getCurrentCommand();
            if (acfg != null)
            {
                string cmd_name = acfg.name;
                // 执行前 尝试提供文字显示
                if ((current_task.command_status <= (int)AutomationCommandStatus.execute_end) &&  acfg.description != string.Empty)
                {
                    // Before or at execute_end, a non-empty description replaces the plain name.
                    cmd_name = AutomationCommandHelper.replaceString( acfg.description);
                }
                // 执行后 执行的日志 如果有则显示
                if ((current_task.command_status >= (int)AutomationCommandStatus.execute_end) && acfg.log_content != string.Empty)
                {
                    // At exactly execute_end both branches apply, so a non-empty log_content
                    // overrides the description set above.
                    cmd_name = AutomationCommandHelper.replaceString(acfg.log_content);
                }
                return cmd_name;
            }
        }
        return "--";
    }

    /// <summary>
    /// 获取当前指令的状态
    /// </summary>
    /// <returns></returns>
    public string getCommandStatus()
    {
        // The speed tag and error text are only shown outside recording.
        if (isRecording())
        {
            return "Recording...";
        }

        string speed_str = string.Empty;
        if (speed != 1)
        {
            speed_str = "(x" + speed.ToString() + ")";
        }

        if (current_task != null)
        {
            // The message id is 9101 offset by the numeric status. It is followed by a tag such as
            // "(x2)" when speed is not 1, and by the last error text given to setCommandStatus.
            return DataParserHelper.getMessage(9101+current_task.command_status)+speed_str + current_task.last_error_str;
        }
        return "--";
    }

    /// <summary>
    /// 获取当前指令需要停留的时间
    /// </summary>
    /// <returns></returns>
    public string getCountDown()
    {
        if(isPlaying() && current_task!=null && current_task.command_status>(int)AutomationCommandStatus.input && timer < current_task.getWaitTime())
        {
            // Rounds the remaining time up to one decimal. With a wait of 4 and timer 1.23: 2.77 ×
            // 10 = 27.7, ceiling 28, / 10 gives "2.8".
            return ((float)Math.Ceiling(10 * (current_task.getWaitTime() - timer)) / 10).ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取当前输入框的文字
    /// </summary>
    /// <returns></returns>
    public string getCommandInputDesc()
    {
        if (current_task != null)
        {
            // While awaiting confirmation the box shows the same text as getCommandName; otherwise
            // it shows the raw description without replaceString.
            if (current_task.command_status == (int)AutomationCommandStatus.wait_for_comfirm)
            {
                return getCommandName();
            }
            if (current_task.getCurrentCommand() != null)
            {
                return current_task.getCurrentCommand().description;
            }
        }

        return "--";
    }
   
    public bool isPlaying()
    {
        return is_playing;
    }

    /// <summary>
    /// 执行指令后 各种状态回调
    /// </summary>
    /// <param name="status"></param>
    public void setCommandStatus(int status,string last_error = "",int command_id =0 )
    {
        if (current_task != null)
        {
            // A command_id of 0 applies to whichever command is current. A non-zero id is ignored
            // unless it matches, so a report naming another command leaves the current status
            // alone.
            if (command_id==0 || current_task.getCurrentCommand().id == command_id)
            {
                current_task.command_status = status;
                current_task.last_error_str = last_error;

                // Broadcast after the fields change, so listeners read the new status and error.
                NotifyMgr.Broadcast("AutomationUpdate");
                //中断类型
                if (status == (int)AutomationCommandStatus.wait_for_comfirm)
                {
                    //中断播放
                    if(current_task.getCurrentCommand().interrput == (int)ENUM_INTERRPUT_MODE.ENUM_INTERRPUT_MODE_INTERRPUT_STOP)
                    {
                        Pause();
                    }
                    //弹确认框
                    if (current_task.getCurrentCommand().interrput == (int)ENUM_INTERRPUT_MODE.ENUM_INTERRPUT_MODE_INTERRPUT_NOTICE
                        || current_task.getCurrentCommand().interrput == (int)ENUM_INTERRPUT_MODE.ENUM_INTERRPUT_MODE_INTERRPUT_WARNING
                        || current_task.getCurrentCommand().interrput == (int)ENUM_INTERRPUT_MODE.ENUM_INTERRPUT_MODE_INTERRPUT_TIMER
                        || current_task.getCurrentCommand().interrput == (int)ENUM_INTERRPUT_MODE.ENUM_INTERRPUT_MODE_INTERRPUT_SELECT)
                    {
                        //暂停推进
                        if (isPlaying())
                        {
                            // The confirm box is requested only while playing, so a status
                            // reported during single stepping or after a pause raises no box.
                            NotifyMgr.Broadcast("AutomationConfirmBox");
                            Pause();
                        }
                    }

                }
            }


        }
    }

    /// <summary>
    /// 播放
    /// </summary>
    public void Play()
    {
        is_playing = true;
        // Setting prepare makes the next Update run the command at the cursor; a command left in
        // wait_for_comfirm is run again.
        current_task.command_status = (int)AutomationCommandStatus.prepare;

    }

    /// <summary>
    /// 单步
    /// </summary>
    public void SingleStep()
    {
        if(current_task !=null)
        {
            // is_playing is not set, so Update neither waits nor advances afterwards; Forward
            // moves the cursor by hand.
            current_task.RunCurrentCommand();
        }
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public void Pause()
    {
        is_playing = false;
    }

    /// <summary>
    /// 结束
    /// </summary>
    public void Stop()
    {
        is_playing = false;
        if (current_task != null)
        {
            current_task.command_status = (int)AutomationCommandStatus.prepare;
        }

        // setTask rebuilds the root task's command list, putting the cursor back on its first
        // command and resetting speed and to_parameter.
        if(root_task !=null)
        {
            setTask(root_task, display_path);
            
        }
    }

    /// <summary>
    /// 指令指针前移一个
    /// </summary>
    public void Forward()
    {
        // Only while paused. prepare marks the newly selected command as not yet run, and moving
        // past the end of a child task hands control to its parent via CurrentCommandAdd.
        if(!isPlaying())
        {
            current_task.command_status = (int)AutomationCommandStatus.prepare;
            current_task.CurrentCommandAdd(1);
        }
    }

    /// <summary>
    /// 指令指针后移一个
    /// </summary>
    public void Backaward()
    {
        if (!isPlaying())
        {
            current_task.command_status = (int)AutomationCommandStatus.prepare;
            // CurrentCommandAdd clamps at 1, so stepping back from the first command stays on it.
            current_task.CurrentCommandAdd(-1);
        }
    }

    /// <summary>
    /// 还原指令
    /// </summary>
    public void Reset()
    {
        if (!isPlaying())
        {
            // Reloads the list and puts the cursor back at 1 with status prepare, but keeps the
            // current task in place, even a child one, unlike Stop.
            current_task.initCommands();
        }
    }

    /// <summary>
    /// 提速
    /// </summary>
    public void SpeedUp()
    {
        // Doubles and caps at 8: 1, 2, 4, 8, 8.
        speed *= 2;
        if(speed >=8)
        {
            speed = 8;
        }
    }

    /// <summary>
    /// 减速
    /// </summary>
    public void SpeedDown()
    {
        // Halves with a floor of 0.25: 1, 0.5, 0.25, 0.25.
        speed /= 2;
        if(speed <= 0.25f)
        {
            speed = 0.25f;
        }
    }

    /// <summary>
    /// 是否正在录制
    /// </summary>
    /// <returns></returns>
    public bool isRecording()
    {
        return AutomationRecord.is_recording;
    }

    /// <summary>
    /// 开始录制
    /// </summary>
    public void StartRecord()
    {
        // Stop halts playback and rewinds the root task before recording starts, with recorded ids
        // beginning at 2000001.
        Stop();
        AutomationRecord.StartRecord(2000001);
    }

    /// <summary>
    /// 完成录制
    /// </summary>
    public void EndRecord()
    {
        AutomationRecord.EndRecord();
        // Runs after EndRecord has added the recorded commands to the command table, so setTask
        // builds task 91100's list from the updated table.
        if (PrototypeStorage.Instance.dict_automation_task_config.ContainsKey(91100))
        {
            automation_task_config cfg = PrototypeStorage.Instance.dict_automation_task_config[91100];
            setTask(cfg);
        }
        NotifyMgr.Broadcast("AutomationUpdate");
    }


    /// <summary>
    /// 输入框回调
    /// </summary>
    /// <param name="v"></param>
    public void InputCallback(string v)
    {
        if(current_task !=null)
        {
            // Typed input is accepted only while the command waits for it; other statuses ignore
            // it apart from the retry case below.
            if(current_task.command_status == (int)AutomationCommandStatus.input)
            {
                // 如果用户点取消 暂停播放
                if(v == string.Empty)
                {
                    Pause();
                    return;
                }
                // 按格式设置参数
                if(to_parameter !=string.Empty)
                {
                    // to_parameter is the name a command set before asking for input.
                    AutomationCommandHelper.setString(to_parameter, v);
                }else
                {
                    AutomationCommandHelper.setString("value", v);
                }
                
                // Marks the command finished so Update starts its wait timer.
                setCommandStatus((int)AutomationCommandStatus.execute_end);
            }
            // 特殊 重试处理
            if (current_task.command_status == (int)AutomationCommandStatus.wait_for_comfirm && v == "0" && current_task.getCurrentCommand().interrput==(int)ENUM_INTERRPUT_MODE.ENUM_INTERRPUT_MODE_INTERRPUT_SELECT )
            {
                // Answering "0" to a select-type interrupt resumes playback, and Play's prepare
                // status makes the same command run again.
                Play();
            }

        }

    }

    /// <summary>
    /// 刷新
    /// </summary>
    void Update()
    {

        // Nothing runs or advances while paused or without a task.
        if(isPlaying() && current_task!=null)
        {
            //执行指令
            if(current_task.command_status == (int)AutomationCommandStatus.prepare)
            {
                // RunCurrentCommand moves the status on and executes the command; its handler
                // later reports the result through setCommandStatus.
                current_task.RunCurrentCommand();
            }

            //执行后周转
            if (current_task.command_status >(int)AutomationCommandStatus.input)
            {
                // Any status past input counts as run, and the wait elapses at speed times real
                // time; at speed 2 a 4-second wait takes 2 real seconds.
                timer +=Time.deltaTime*speed;
                if (timer >= current_task.getWaitTime())
                {
                    // prepare is set before advancing so the next Update runs the new command.
                    // When CurrentCommandAdd reports the end of a top-level task, playback pauses
                    // with the cursor on the last command.
                    setCommandStatus((int)AutomationCommandStatus.prepare);
                    if (!current_task.CurrentCommandAdd(1))
                    {
                        Pause();
                        NotifyMgr.Broadcast("AutomationUpdate");
                    }
                    // Reset on every advance, so each command's wait starts from zero.
                    timer = 0;
                }
            }
            // Throttles the periodic UI refresh to about ten broadcasts a second while playing.
            lastupdate += Time.deltaTime;
            if(lastupdate >0.1f)
            {
                lastupdate = 0;
                NotifyMgr.Broadcast("AutomationUpdate");
            }
        }


    }

    void OnGUI()
    {
        // Draws green labels: the recorded count at y = 300, then one 20-pixel row per recorded
        // command showing its id and command string.
        if(AutomationRecord.is_recording)
        {
            GUI.contentColor = Color.green;
            GUI.Label(new Rect(10, 300, 480, 20), "Recording: "+AutomationRecord.record_commands.Count);
            int i = 1;
            foreach(automation_command_config cmd in AutomationRecord.record_commands)
            {
                GUI.Label(new Rect(10, 300+i*20, 480, 20), string.Format("{0}:{1}", cmd.id, cmd.command_string));
                i+=1;
            }
        }
    }
}
