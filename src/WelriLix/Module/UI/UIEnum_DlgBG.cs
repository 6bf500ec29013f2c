namespace WelriLix.Module.UI
{
    /// <summary>
    /// The backdrop a dialog panel is shown over: the DialogBG panel with the prefab whose name ends
    /// with the member's suffix (UI_DialogBG_Normal_75, UI_DialogBG_A_0, UI_DialogBG_A_100).
    /// </summary>
    public enum UIEnum_DlgBG
    {
        None = 0,
        Normal,
        A_0,
        A_100,
    }
}
