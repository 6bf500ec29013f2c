using System;
using System.Collections.Generic;

namespace WelriLix.Module.Data
{
    /// <summary>
    /// Temporal data, should only be used befor scene finalized
    /// </summary>
    public static class TD
    {
        public static Dictionary<string, object> obj = new Dictionary<string, object>();
        /// <summary>
        /// Value types placed here are boxed.
        /// </summary>
        public static Dictionary<string, ValueType> val = new Dictionary<string, ValueType>();

        public static void Clear()
        {
            obj.Clear();
            val.Clear();
        }
    }
}
