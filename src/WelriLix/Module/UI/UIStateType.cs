namespace WelriLix.Module.UI
{
    /// <summary>
    /// The visual state a binder asks a widget to take (UIBinder.onUpdateState); states combine
    /// (Show | Enable). Show/Hide switch the object, Enable/Disable its interaction, the others are
    /// played by its UIStateVisual/UIStateAnimator.
    /// </summary>
    [System.Flags]
    public enum UIStateType
    {
        None = 0,
        Show = 1,
        Hide = 2,
        Enable = 4,
        Disable = 8,
        Open = 16,
        Selected = 32,
        Deselected = 64,
        ValueChange = 128,
        MouseDown = 256,
        MouseUp = 512,
        Action1 = 1024,
        Action2 = 2048,
        Action3 = 4096,
    }
}
