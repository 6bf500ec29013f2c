namespace WelriLix.Module.UI
{
    /// <summary>
    /// The visual state a binder asks a widget to take (UIBinder.onUpdateState). Show/Hide switch the
    /// object, Enable/Disable its interaction, the rest are played by UIStateVisual/UIStateAnimator.
    /// </summary>
    public enum UIStateType
    {
        None = 0,
        Show,
        Hide,
        Enable,
        Disable,
        Open,
        Selected,
        Deselected,
        ValueChange,
        MouseDown,
        MouseUp,
        Action1,
        Action2,
        Action3,
    }
}
