/*
 * Last handler in the chain; it claims no command and always returns false.
 */
using GameSystem;
using UnityEngine;

public class AutomationCommandCustom
{
    public static bool Execute(automation_command_config command)
    {
        bool failed = false;
        
        return failed;
    }
}
