namespace WelriLix.Module.UI
{
    /// <summary>
    /// What a long-press button reports as the second payload entry.
    /// </summary>
    public enum Btn_EvtTyp
    {
        NormalClick = 0,
        LongPress_Enter = 1,
        LongPress_Exit = 2,
    }
}
