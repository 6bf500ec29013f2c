namespace WelriLix.Module.Bubble
{
    /// <summary>
    /// Told when the speech bubbles it started have ended.
    /// </summary>
    public interface IBubbleTrigger
    {
        void Module_Bubble_Complete(bool hasSpeak);
    }
}
