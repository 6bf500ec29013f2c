using System.Collections.Generic;

namespace WelriLix.Module.Cutscene
{
    /// <summary>
    /// What shows a cutscene's lines (the cutscene panel): one line, several at once, the end.
    /// </summary>
    public interface ICutsceneExcutor
    {
        void Module_Cutscene_Show<T>(T o);
        void Module_Cutscene_ShowMulti<T>(List<T> os);
        void Module_Cutscene_Complete();
    }
}
