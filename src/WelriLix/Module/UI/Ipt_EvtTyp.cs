namespace WelriLix.Module.UI
{
    /// <summary>
    /// The flag UIInputField sends as the second payload entry: 0 on a value change, 1 at the end of
    /// editing. Callers name the two under several spellings.
    /// </summary>
    public enum Ipt_EvtTyp
    {
        ValueChanged = 0,
        OnValueChanged = 0,
        ON_VALUE_CHANGE = 0,
        EndEdit = 1,
        Complete = 1,
    }
}
