/*
 * Lays out one chat row in one of three forms (Other, My or System) and sizes the container to fit
 * its text. ResetCon reads the row's list index from the UIHolder on the container. For each
 * active form it places name, VIP icon, voice button and content side by side, then sets the
 * container height. Last, it passes the index to onUpatePanel. Awake must run before ResetCon,
 * because it caches the container's RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


namespace WelriLix.Module.UI
{
	/// <summary>
	/// ui container.
	/// to update the con with item by item.
	/// </summary>
    // 不必关心，编辑器状态下持续刷新！
    [ExecuteInEditMode]
    public class UIDynamicChatPanel : MonoBehaviour, IDynamicSize
    {
        /// <summary>
        /// Holds -1 until ResetCon copies the index from the container's UIHolder.
        /// </summary>
        private int curIdxInLst = -1;
        private RectTransform conRT;
        /// <summary>
        /// Called at the end of ResetCon with the row index, after the container height is final.
        /// </summary>
        public Action<int> onUpatePanel;

        #region for Other
        [SerializeField]
        private GameObject ConOther;
        [SerializeField]
        private Text OtherName;
        [SerializeField]
        private Image OtherVip;
        [SerializeField]
        private Button Other;
        [SerializeField]
        private Button OtherVoice;
        [SerializeField]
        private Text OtherContent;
        [SerializeField]
        private Image OtherContentBg;
        #endregion
        #region for Me
        [SerializeField]
        private GameObject ConMy;
        [SerializeField]
        private Text MyName;
        [SerializeField]
        private Image MyVip;
        [SerializeField]
        private Button MyVoice;
        [SerializeField]
        private Text MyContent;
        [SerializeField]
        private Image MyContentBg;
        #endregion
        #region for Sys
        [SerializeField]
        private Text SystemTxt;
        #endregion
        #region public
        /// <summary>
        /// Added both above and below the text when the container height is set.
        /// </summary>
        [SerializeField]
        private float paddingY4Aside = 10.5f;
        /// <summary>
        /// Gap placed after the name, VIP icon and voice button before the next element.
        /// </summary>
        [SerializeField]
        private float UIOffside = 15;
        /// <summary>
        /// Subtracted from the content width as a margin on the far side of the text.
        /// </summary>
        [SerializeField]
        private float TxtpaddingLeft = 60;
        /// <summary>
        /// Row container. It must carry a UIHolder, and its RectTransform width limits the content
        /// width.
        /// </summary>
        [SerializeField]
        private GameObject con;
        #endregion

        void Update() {
        }

        void Awake() {
            if (con == null) {
                Debug.LogError("====== WelriLix / Module / Cutscene ===> no container set onto the UIDynamicTxt!");
            }
            else {
                conRT = con.transform.GetComponent<RectTransform>();
            }
        }

        public void ResetCon() {
            curIdxInLst = con.GetComponent<UIHolder>().curIdxInList;
            #region others
            if (ConOther.activeSelf) {
                // The name box is shrunk or grown to the text's preferred width, so later elements
                // start right after the visible name.
                OtherName.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(OtherName.preferredWidth, OtherName.transform.GetComponent<RectTransform>().sizeDelta.y);
                if (OtherVip.gameObject.activeSelf) {
                    // Each element starts at the previous one's x plus its width plus UIOffside.
                    // For example, a name at x 20 with width 80 puts the VIP icon at 115.
                    OtherVip.GetComponent<RectTransform>().anchoredPosition = new Vector2(OtherName.transform.GetComponent<RectTransform>().anchoredPosition.x + OtherName.transform.GetComponent<RectTransform>().sizeDelta.x + UIOffside, OtherVip.transform.GetComponent<RectTransform>().anchoredPosition.y);

                    if (OtherVoice.gameObject.activeSelf) {
                        OtherVoice.GetComponent<RectTransform>().anchoredPosition = new Vector2(OtherVip.GetComponent<RectTransform>().anchoredPosition.x + OtherVip.transform.GetComponent<RectTransform>().sizeDelta.x + UIOffside, OtherVoice.transform.GetComponent<RectTransform>().anchoredPosition.y);
                        OtherContent.GetComponent<RectTransform>().anchoredPosition = OtherVoice.GetComponent<RectTransform>().anchoredPosition + new Vector2(OtherVoice.GetComponent<RectTransform>().sizeDelta.x + UIOffside, 0);
                    }
                    else {
                        OtherContent.GetComponent<RectTransform>().anchoredPosition = OtherVip.GetComponent<RectTransform>().anchoredPosition + new Vector2(OtherVip.GetComponent<RectTransform>().sizeDelta.x + UIOffside, 0);
                    }
                }
                else if (OtherVoice.gameObject.activeSelf) {
                    OtherVoice.GetComponent<RectTransform>().anchoredPosition = new Vector2(OtherName.GetComponent<RectTransform>().anchoredPosition.x + OtherName.transform.GetComponent<RectTransform>().sizeDelta.x + UIOffside, OtherVoice.transform.GetComponent<RectTransform>().anchoredPosition.y);
                    OtherContent.GetComponent<RectTransform>().anchoredPosition = OtherVoice.GetComponent<RectTransform>().anchoredPosition + new Vector2(OtherVoice.GetComponent<RectTransform>().sizeDelta.x + UIOffside, 0);
                }
                else {
                    // With no icon or voice button, the content follows the name directly: 20 + 80
                    // + 15 = 115.
                    OtherContent.GetComponent<RectTransform>().anchoredPosition = OtherName.transform.GetComponent<RectTransform>().anchoredPosition + new Vector2(OtherName.transform.GetComponent<RectTransform>().sizeDelta.x + UIOffside, 0);
                }

                // The width is set first so that preferredHeight on the next line wraps the text
                // at this width. With a container width of 600 and content at x 115, the width is
                // 600 - 115 - 60 = 425.
                OtherContent.GetComponent<RectTransform>().sizeDelta = new Vector2(conRT.sizeDelta.x - OtherContent.GetComponent<RectTransform>().anchoredPosition.x - TxtpaddingLeft, OtherContent.GetComponent<RectTransform>().sizeDelta.y);
                OtherContent.GetComponent<RectTransform>().sizeDelta = new Vector2(conRT.sizeDelta.x - OtherContent.GetComponent<RectTransform>().anchoredPosition.x - TxtpaddingLeft, OtherContent.preferredHeight);

                // The container height follows the wrapped text: a preferred height of 40 gives 40
                // + 2 × 10.5 = 61.
                conRT.sizeDelta = new Vector2(conRT.sizeDelta.x, OtherContent.preferredHeight + paddingY4Aside * 2);
            }
            #endregion
            #region for mine
            if (ConMy.activeSelf) {
                // The My form mirrors the Other form with negative x offsets, so elements step
                // leftward from the name by width plus UIOffside.
                MyName.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(MyName.preferredWidth, MyName.transform.GetComponent<RectTransform>().sizeDelta.y);
                if (MyVip.gameObject.activeSelf) {
                    MyVip.GetComponent<RectTransform>().anchoredPosition = new Vector2(-(MyName.transform.GetComponent<RectTransform>().sizeDelta.x + UIOffside), MyName.transform.GetComponent<RectTransform>().anchoredPosition.y);

                    if (MyVoice.gameObject.activeSelf) {
                        // The voice button sits past both the name and the VIP icon. A name width
                        // of 80 and an icon width of 30 give -(95) - (45) = -140.
                        MyVoice.GetComponent<RectTransform>().anchoredPosition = new Vector2(-(MyName.transform.GetComponent<RectTransform>().sizeDelta.x + UIOffside) - (MyVip.GetComponent<RectTransform>().sizeDelta.x + UIOffside), MyVoice.GetComponent<RectTransform>().anchoredPosition.y);
                        MyContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-(MyName.transform.GetComponent<RectTransform>().sizeDelta.x + UIOffside) - (MyVip.GetComponent<RectTransform>().sizeDelta.x + UIOffside) - (MyVoice.GetComponent<RectTransform>().sizeDelta.x + UIOffside), MyContent.GetComponent<RectTransform>().anchoredPosition.y);
                    }
                    else {
                        MyContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-(MyName.transform.GetComponent<RectTransform>().sizeDelta.x + UIOffside) - (MyVip.GetComponent<RectTransform>().sizeDelta.x + UIOffside), MyVip.GetComponent<RectTransform>().anchoredPosition.y);
                    }
                }
                else if (MyVoice.gameObject.activeSelf) {
                    MyVoice.GetComponent<RectTransform>().anchoredPosition = new Vector2(-(MyName.transform.GetComponent<RectTransform>().sizeDelta.x + UIOffside), MyVoice.transform.GetComponent<RectTransform>().anchoredPosition.y);
                    MyContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-(MyVoice.transform.GetComponent<RectTransform>().sizeDelta.x + UIOffside) - (MyName.transform.GetComponent<RectTransform>().sizeDelta.x + UIOffside), MyContent.transform.GetComponent<RectTransform>().anchoredPosition.y);
                }
                else {
                    // With only the name, the content sits at -(80 + 15) = -95.
                    MyContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-(MyName.GetComponent<RectTransform>().sizeDelta.x + UIOffside), MyContent.GetComponent<RectTransform>().anchoredPosition.y);
                }
                // The content x is negative here, so it is added. With a container width of 600, x
                // -95 gives a width of 600 - 95 - 60 = 445, measured before the height is read.
                MyContent.GetComponent<RectTransform>().sizeDelta = new Vector2(conRT.sizeDelta.x + MyContent.GetComponent<RectTransform>().anchoredPosition.x - TxtpaddingLeft, MyContent.GetComponent<RectTransform>().sizeDelta.y);
                MyContent.GetComponent<RectTransform>().sizeDelta = new Vector2(conRT.sizeDelta.x + MyContent.GetComponent<RectTransform>().anchoredPosition.x - TxtpaddingLeft, MyContent.preferredHeight);
                // If more than one form is active, whichever is processed last decides the
                // container height.
                conRT.sizeDelta = new Vector2(conRT.sizeDelta.x, MyContent.preferredHeight + paddingY4Aside * 2);
            }
            #endregion
            #region for sys
            if (SystemTxt.gameObject.activeSelf) {
                // System text keeps its width and only takes the preferred height for that width.
                SystemTxt.GetComponent<RectTransform>().sizeDelta = new Vector2(SystemTxt.GetComponent<RectTransform>().sizeDelta.x, SystemTxt.preferredHeight);
                conRT.sizeDelta = new Vector2(conRT.sizeDelta.x, SystemTxt.preferredHeight + paddingY4Aside * 2);
            }
            #endregion
            // Listeners are optional. The index passed is the one read at the start of this call.
            if (onUpatePanel != null)
            {
                onUpatePanel(curIdxInLst);
            }
        }
    }

}
