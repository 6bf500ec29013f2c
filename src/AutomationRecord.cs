/*
 * Captures commands as they are issued while recording is on, turning each into a command config
 * with ids counting up from a start id. The list is static state that AutomationManager reads for
 * display. After every recorded command the whole recording is copied to the system clipboard as
 * tab-separated rows. EndRecord adds the recorded configs to the command table so tasks can use
 * them, and StartRecord first removes the previous recording's entries from that table.
 */
using UnityEngine;
using System.Collections.Generic;


// 任务录制
// 录制一个任务 并加入游戏和剪贴板

public class AutomationRecord {

    /// <summary>
    /// Recorded commands in order, with consecutive ids from the start id.
    /// </summary>
    public static List<automation_command_config> record_commands = new List<automation_command_config>();
    public static bool is_recording = false;
    /// <summary>
    /// Next id to hand out; it goes up by one for each recorded command.
    /// </summary>
    static int record_id = 2000001;
    static int record_type = 2000001;

    /// <summary>
    /// 开始录制
    /// </summary>
    /// <param name="start_id"></param>
    public static void StartRecord(int start_id = 2000001,int type = 0)
    {
        foreach (automation_command_config record_cmd in record_commands)
        {
            // The previous recording is removed from the command table before the list is cleared,
            // so its ids can be handed out again from start_id.
            PrototypeStorage.Instance.dict_automation_command_config.Remove(record_cmd.id);
        }
        record_commands.Clear();

        is_recording = true;
        record_id = start_id;
        record_type = type;

        WelriLix.Util.Notify.NotifyMgr.Broadcast("AutomationUpdate");
    }
    /// <summary>
    /// 结束录制 保存任务到剪贴板
    /// </summary>
    public static void EndRecord()
    {
        is_recording = false;


        //录制的指令加入库
        foreach (automation_command_config record_cmd in record_commands)
        {
            // An id already in the table keeps its existing config, so the recorded one is not
            // added on a clash.
            if(!PrototypeStorage.Instance.dict_automation_command_config.ContainsKey(record_cmd.id))
            {
                PrototypeStorage.Instance.dict_automation_command_config.Add(record_cmd.id, record_cmd);
            }
            
        }

        //保存指令到剪贴板
        SaveClipboard();

        WelriLix.Util.Notify.NotifyMgr.Broadcast("AutomationUpdate");
    }
    
    /// <summary>
    /// 保存当前录制的指令到剪贴板
    /// </summary>
    public static void SaveClipboard()
    {
        // One row per command: nine tab-separated fields in a fixed column order, each row ending
        // in a tab and CRLF.
        string clipboard_text = string.Empty;
        foreach (automation_command_config record_cmd in record_commands)
        {
            clipboard_text = clipboard_text + record_cmd.id.ToString() + "\t";
            clipboard_text = clipboard_text + record_cmd.name + "\t";
            clipboard_text = clipboard_text + record_cmd.description + "\t";
            clipboard_text = clipboard_text + record_cmd.log_content + "\t";
            clipboard_text = clipboard_text + record_cmd.command_type.ToString() + "\t";
            clipboard_text = clipboard_text + record_cmd.command_string + "\t";
            clipboard_text = clipboard_text + record_cmd.condition + "\t";
            clipboard_text = clipboard_text + record_cmd.wait_time.ToString() + "\t";
            clipboard_text = clipboard_text + record_cmd.interrput.ToString() + "\t\r\n";
        }
        // Overwrites the clipboard with the whole recording every time.
        GUIUtility.systemCopyBuffer = clipboard_text;
    }

    /// <summary>
    /// 记录指令 录制任务中 所有的指令调用都要被记录
    /// </summary>
    /// <param name="command_str"></param>
    /// <param name="command_log"></param>
    /// <param name="wait_time"></param>
    public static void RecordCommand(string command_str, string command_log = "", int command_type = 0, float wait_time=4)
    {
        if (is_recording)
        {
            // 和录制任务相关的指令 都不被录制
            if (command_str.StartsWith("record"))
            {
                // Commands starting with "record" are not captured, which keeps the recording
                // controls out of the recording.
                return;
            }

            automation_command_config config = new automation_command_config();
            if (command_log == string.Empty)
            {
                // Without a log, the log becomes "[Rec]" plus the command string.
                command_log = "[Rec]" + command_str;
            }

            config.id = record_id;
            // Reuses the name of an existing config for the same command string when one exists.
            config.name = getRecordName(command_str);
            config.command_string = command_str;
            config.description = "[Rec]"+config.name;
            config.log_content = command_log;
            config.wait_time = wait_time;
            config.command_type = command_type;
            record_commands.Add(config);
            record_id += 1;

            //新录制的指令要保存到剪贴板（现阶段保存到剪贴板）
            SaveClipboard();
            WelriLix.Util.Notify.NotifyMgr.Broadcast("AutomationUpdate");

        }
    }

    /// <summary>
    /// 查询游戏命令关键字 如果无法查询 则用原文本
    /// </summary>
    /// <param name="command_str"></param>
    /// <returns></returns>
    public static string getRecordName(string command_str)
    {
        foreach (automation_command_config config in PrototypeStorage.Instance.dict_automation_command_config.Values)
        {
            // Returns the first config whose command string matches but whose name differs. The
            // name check skips configs named by their raw string, such as earlier recordings that
            // found no name.
            if (config.command_string == command_str && config.name!=command_str)
            {
                return config.name;
            }
        }
        return command_str;
    }
   
}
