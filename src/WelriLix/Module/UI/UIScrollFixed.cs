using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// Fixes the direction a scroll view scrolls in (none, horizontal U or vertical V).
    /// </summary>
    public class UIScrollFixed : MonoBehaviour
    {
        public UIScrollViewDir dir = UIScrollViewDir.None;

        public void SetScrollDirection(UIScrollViewDir dir)
        {
            this.dir = dir;
            var sr = GetComponent<ScrollRect>();
            if (sr != null)
            {
                sr.horizontal = dir == UIScrollViewDir.U;
                sr.vertical = dir == UIScrollViewDir.V;
            }
        }
    }
}
