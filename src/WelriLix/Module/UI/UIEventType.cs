namespace WelriLix.Module.UI
{
    /// <summary>
    /// Which UI animation ended ("UIEventAnim", "UIEventAnim_Finish").
    /// </summary>
    public enum UIEventType
    {
        None = 0,
        GoldOnTarget,
        DiamondOnTarget,
        MeltingEquip,
    }
}
