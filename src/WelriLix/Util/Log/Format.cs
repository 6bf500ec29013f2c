namespace WelriLix.Util.Log
{
    /// <summary>
    /// Log prefixes in the form the modules write by hand:
    /// "====== WelriLix / Module / Bubble ===> ".
    /// </summary>
    public static class Format
    {
        public static string Module(string name)
        {
            return "====== WelriLix / Module / " + name + " ===> ";
        }

        public static string UI()
        {
            return Module("UI");
        }
    }
}
