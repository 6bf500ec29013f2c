namespace WelriLix.Module.Cutscene
{
    /// <summary>
    /// What started a cutscene, told when it is complete.
    /// </summary>
    public interface ICutscneTrigger
    {
        void Module_Cutscene_Complete();
    }
}
