/*
 * Reads tip counts kept by TipsManager, with tips_item as a plain record of a tip's id, count, two
 * arguments and parent name.
 */
#pragma warning disable 1591
using UnityEngine;
using WelriLix.Util;

using GameSystem;

namespace WelriLix.Business.UI {
    public class tips_item {
        public int tips_id;
        public int count;
        public int arg1;
        public int arg2;
        public string parent = string.Empty;
    }
    public static class UIFeatureTips {

        private static int getTipsValue(int tips_type, int arg1 = 0, int arg2 = 0) {
            return TipsManager.Instance.getTipsValue (tips_type, arg1, arg2);
        }

        /// <summary>
        /// Returns the count stored under key, or 0 when TipsManager has no entry for it.
        /// </summary>
        public static int getTipsValue(string key) {
            if (TipsManager.Instance.tips_dict.ContainsKey (key)) {
                return TipsManager.Instance.tips_dict [key].count;
            }
            return 0;
        }
    }
}
#pragma warning restore 1591
