/*
 * Every Show overload wraps its work in a closure and hands it to Later, which drops it while
 * isEnable is false, runs it at once when the static delay is zero or less, and otherwise
 * schedules it on TimeWatcher. String toasts go through ShowStrs, which keeps one strip per line
 * count by recording the last strip's instance id in TD.val and force-ending that strip before
 * loading the next. List toasts go through ShowVals, which opens a fresh Tip_ValsChange box each
 * time and replaces nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Business.UI;
using WelriLix.Module.Data;
using WelriLix.Util;
using WelriLix.Util.Timers;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// Floats the toasts of changed values and errors: one line (or two) in a Tip_StrsChange strip,
    /// which replaces the strip of its kind still showing; lists in a Tip_ValsChange box. Nothing
    /// shows while disabled; a delay set by the caller holds each toast back that long.
    /// </summary>
    public class UIHudText_ValsChangeTip
    {
        private static UIHudText_ValsChangeTip _instance;
        public static UIHudText_ValsChangeTip instance
        {
            get
            {
                if (_instance == null) _instance = new UIHudText_ValsChangeTip();
                return _instance;
            }
        }

        /// <summary>
        /// Seconds each toast waits before it shows.
        /// </summary>
        public static float delay = 0f;

        public bool isEnable { get; set; }

        /// <summary>
        /// Counts scheduled toasts so each gets its own watcher name, such as
        /// UIHudText_ValsChangeTip1 and then UIHudText_ValsChangeTip2.
        /// </summary>
        private int delayCount;

        public void Show(string str)
        {
            Show(str, 400f);
        }

        public void Show(string str, float width)
        {
            Later(() => ShowStrs(1, b => b.SetInfo1(str, width)));
        }

        public void Show(string str1, string str2, float width)
        {
            Later(() => ShowStrs(2, b => b.SetInfo2(str1, str2, width)));
        }

        public void Show(List<string> info, TextAnchor align)
        {
            Later(() => ShowVals(b => b.SetInfo(info, align)));
        }

        public void Show<T>(List<T> info, TextAnchor align)
        {
            Later(() => ShowVals(b => b.SetInfo<T>(info)));
        }

        public void Show(List<Pair<string, string>> info)
        {
            Later(() => ShowVals(b => b.SetInfo(info)));
        }

        public void Show(List<Pair<string, string>> info, string title, bool imgTitle)
        {
            Later(() => ShowVals(b => b.SetInfo(info, title, imgTitle)));
        }

        void Later(System.Action show)
        {
            // isEnable is checked when the toast is requested, not when a delayed one fires.
            if (!isEnable)
            {
                return;
            }
            if (delay <= 0f)
            {
                show();
                return;
            }
            // The delay in seconds becomes whole milliseconds, so 0.25 gives 250.
            TimeWatcher.instance.AddWatcher("UIHudText_ValsChangeTip" + (++delayCount), (uint)(delay * 1000f), false, show, true);
        }

        static void ShowStrs(int typ, System.Action<UIBinderTipStrsChange> set)
        {
            // typ 1 gives TipStrsChangeType1_InstanceId and typ 2 gives
            // TipStrsChangeType2_InstanceId, so a one-line toast replaces only a one-line strip
            // and a two-line toast only a two-line one.
            string key = "TipStrsChangeType" + typ + "_InstanceId";
            if (TD.val.ContainsKey(key))
            {
                var old = UIHub.instance.GetBinder<UIBinderTipStrsChange>((int)TD.val[key]);
                // When the lookup for the stored id returns null, nothing is ended and a new strip
                // still loads.
                if (old != null) old.ForceEnd();
            }
            var go = UIHub.instance.LoadUI(UIPanelType.Tip_StrsChange);
            if (go == null) return;
            var holder = go.GetComponent<UIHolder>();
            TD.val[key] = holder.insID;
            set(holder.GetBinder<UIBinderTipStrsChange>());
        }

        static void ShowVals(System.Action<UIBinderTipValsChange> set)
        {
            var go = UIHub.instance.LoadUI(UIPanelType.Tip_ValsChange);
            if (go == null) return;
            set(go.GetComponent<UIHolder>().GetBinder<UIBinderTipValsChange>());
        }
    }
}
