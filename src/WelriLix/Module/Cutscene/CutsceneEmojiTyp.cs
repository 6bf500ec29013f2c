namespace WelriLix.Module.Cutscene
{
    /// <summary>
    /// The side of the speaker an emoji is placed on.
    /// </summary>
    public enum CutsceneEmojiTyp
    {
        L = 0,
        R = 1,
    }
}
