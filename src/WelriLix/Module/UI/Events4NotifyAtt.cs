using System;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// Marks a UIHandler method that registers (true) or removes (false) notification handlers;
    /// the hub runs every one once when the UI starts (true) and ends (false).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class Events4NotifyAtt : Attribute
    {
        public bool isAdd;

        public Events4NotifyAtt(bool isAdd)
        {
            this.isAdd = isAdd;
        }
    }
}
