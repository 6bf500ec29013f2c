namespace WelriLix.Module.Effect
{
    /// <summary>
    /// What an effect does when it has played: play again, hide (to be played again) or go.
    /// </summary>
    public enum EfxEndTyp
    {
        Loop = 0,
        Once_Hide = 1,
        Once_Destroy = 2,
    }
}
