/*
 * Keeps a short queue of the instance ids of the notice strips it opened, oldest first, in one
 * lazily made shared instance. Show prunes ids whose holder UIHub no longer finds, closes the
 * oldest when two remain, then loads a new strip and records its id. ClearAll closes every
 * recorded id and empties the queue.
 */
using System.Collections.Generic;
using WelriLix.Business.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// The unlock notices: each shows in its own Tip_StrsChange strip, at most two at a time (a
    /// third closes the oldest). Nothing shows while disabled.
    /// </summary>
    public class UIHudText_CacheTwo
    {
        private static UIHudText_CacheTwo _instance;
        public static UIHudText_CacheTwo instance
        {
            get
            {
                if (_instance == null) _instance = new UIHudText_CacheTwo();
                return _instance;
            }
        }

        private bool isEnable;
        private List<int> shown = new List<int>();

        public void SetEnable(bool isEnable)
        {
            this.isEnable = isEnable;
        }

        public void Show(string content)
        {
            if (!isEnable)
            {
                return;
            }
            // Pruning first means strips that already closed don't count toward the limit, so a
            // new notice closes a strip only when two are really still up.
            shown.RemoveAll(i => UIHub.instance.GetHolder(i) == null);
            if (shown.Count >= 2)
            {
                UIHub.instance.CloseUI(shown[0]);
                shown.RemoveAt(0);
            }
            var go = UIHub.instance.LoadUI(UIPanelType.Tip_StrsChange);
            if (go == null) return;
            var holder = go.GetComponent<UIHolder>();
            shown.Add(holder.insID);
            holder.GetBinder<UIBinderTipStrsChange>().SetInfo1(content, 400f);
        }

        public void ClearAll()
        {
            foreach (var i in shown)
            {
                UIHub.instance.CloseUI(i);
            }
            shown.Clear();
        }
    }
}
