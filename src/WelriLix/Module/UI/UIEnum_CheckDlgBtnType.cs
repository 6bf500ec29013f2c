namespace WelriLix.Module.UI
{
    /// <summary>
    /// The button a check dialog was closed with; LoadCheckDialog* take the button captions keyed by it.
    /// </summary>
    public enum UIEnum_CheckDlgBtnType
    {
        Confirm = 1,
        Cancel = 2,
    }
}
