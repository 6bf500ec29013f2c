/// <summary>
/// Stage of the current automation command; the values also pick status messages 9101 + status.
/// RunCurrentCommand sets input (1) before a command runs, and input commands stay there until
/// the dialog answers through InputCallback.
/// </summary>
public enum AutomationCommandStatus
{
    prepare = 0,
    input = 1,
    execute_end = 2,
    wait_for_comfirm = 3
}
