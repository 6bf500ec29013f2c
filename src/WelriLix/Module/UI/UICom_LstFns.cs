using UnityEngine;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// Helpers of the list widgets.
    /// </summary>
    public static class UICom_LstFns
    {
        /// <summary>
        /// The previous-page button shows while the content is scrolled past its start, the next
        /// one while content is left beyond the view.
        /// </summary>
        public static void CheckPrevNextBtnVisble(GameObject btnNext, GameObject btnPrev, GameObject scrollView, int count, float itemWidth, float itemHeight, Transform con, bool isV, bool isU)
        {
            if (btnNext == null || btnPrev == null || scrollView == null)
            {
                return;
            }
            var conRT = con.GetComponent<RectTransform>();
            var viewRT = scrollView.GetComponent<RectTransform>();
            if (conRT == null || viewRT == null)
            {
                return;
            }
            if (isU)
            {
                float offset = -conRT.anchoredPosition.x;
                btnPrev.SetActive(offset > 0f);
                btnNext.SetActive(count * itemWidth - offset > viewRT.sizeDelta.x);
            }
            else if (isV)
            {
                float offset = conRT.anchoredPosition.y;
                btnPrev.SetActive(offset > 0f);
                btnNext.SetActive(count * itemHeight - offset > viewRT.sizeDelta.y);
            }
        }

        /// <summary>
        /// Clears what a list slot showed for its last item.
        /// </summary>
        public static void ResetItem(UIHolder holder)
        {
            if (holder == null)
            {
                return;
            }
            holder.curIdxInList = 0;
            var visual = holder.GetComponent<UIStateVisual>();
            if (visual != null)
            {
                visual.SetState(UIStateType.Deselected);
            }
        }
    }
}
