/*
 * Runs a command as a server request when its name is a known protocol. Arguments are matched by
 * position to the protocol's parameter keys and posted through HttpManager, and ProtocolManager
 * callbacks later set the command status from the outcome. rep_ExcuteProtocol handles the reply:
 * it parses the data, broadcasts the result code and releases the protocol block.
 */
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Util.Notify;

public class AutomationCommandProtocol
{
    public static bool Execute(automation_command_config command)
    {
        if (ExcuteProtocolString(command.command_string))
        {
            ProtocolManager.SetHttpCallback(CommandDone, CommandFailed);
            
            return true;
        }
        return false;
    }

    public static bool ExcuteProtocolString(string protocol_content)
    {
        string protocol_name = AutomationCommandHelper.parseCommandBody(protocol_content);
        var command_args = AutomationCommandHelper.parseCommandArgs(protocol_content);

        // Unknown names return false, so the command continues down the handler chain.
        if (ProtocolHelper.m_protocol_args_dict.ContainsKey(protocol_name) == false)
        {
            return false;
        }
        
        var keys = ProtocolHelper.m_protocol_args_dict[protocol_name].getStringListFromString();

        // When the argument count differs from the key count, a line is logged and the command is
        // also passed on to later handlers.
        if (keys.Count != command_args.Count)
        {
            Debug.Log("Protocol Args Error");
            return false;
        }

        var parameters = new Dictionary<string, string>();

        for (int i = 0; i < keys.Count; i++)
        {
            // For example, keys "id,num" with "Foo(5,2)" give id=5 and num=2.
            parameters[keys[i]] = command_args[i];
        }

        ExcuteProtocol(protocol_name, parameters);

        return true;
    }

    public static void ExcuteProtocol(string protocol_name, Dictionary<string, string> parameters)
    {
        int retry_num = 0;
        
        if (ProtocolHelper.m_protocol_retry_dict.ContainsKey(protocol_name))
        {
            retry_num = ProtocolHelper.m_protocol_retry_dict[protocol_name];
        }
        
        // The block of the protocol's retry type is added here; the reply removes that same type.
        ProtocolManager.AddProtocolBlock(retry_num);

        HttpManager.Instance.SendPostRequest(protocol_name, rep_ExcuteProtocol, parameters);
    }

    public static bool rep_ExcuteProtocol(string data, int error_code, string protocol_name, Dictionary<string, string> parameters)
    {
        int retry_num = 0;
        
        if (ProtocolHelper.m_protocol_retry_dict.ContainsKey(protocol_name))
        {
            retry_num = ProtocolHelper.m_protocol_retry_dict[protocol_name];
        }

        // A transport error code is kept as it is. Only a zero code has its data parsed, and the
        // parse result becomes the final code.
        if (error_code == 0)
        {
            error_code = DataManager.parseServerData(data, protocol_name, parameters);
        }

        NotifyMgr.Broadcast<int>("Server_" + protocol_name, error_code);
        ProtocolManager.RemoveProtocolBlock(retry_num);

        return error_code == 0;
    }

    private static void CommandDone()
    {
        AutomationManager.Instance.setCommandStatus(AutomationManager.AUTOMATION_STATUS.SUCCESS, string.Empty);
    }

    private static void CommandFailed()
    {
        // The error text comes from the last error that DataManager recorded.
        AutomationManager.Instance.setCommandStatus(AutomationManager.AUTOMATION_STATUS.ERROR, DataManager.getLastError.desc);
    }
}
