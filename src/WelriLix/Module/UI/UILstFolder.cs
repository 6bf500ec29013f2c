/*
 * Switches a list item between folded and unfolded views. Awake measures the size gap between the
 * two reference rects, applies the default state and wires the buttons to FoldOrUnfold. Each
 * toggle swaps which object sets are active and reports the new state to the parent UIHolder
 * through SetListFold. GetDelta hands out the measured gap.
 */
using UnityEngine;
using WelriLix.Util.Log;
using System.Collections.Generic;
using UnityEngine.UI;

namespace WelriLix.Module.UI
{
    public class UILstFolder : MonoBehaviour
    {
        [SerializeField]
        GameObject foldRef;
        [SerializeField]
        GameObject unfoldRef;

        /// <summary>
        /// Sizes stay -1 when Awake returns early on a missing reference, and delta then stays
        /// zero.
        /// </summary>
        float foldW = -1;
        float foldH = -1;

        float unfoldW = -1;
        float unfoldH = -1;

        Vector2 delta;

        [SerializeField]
        Button btnFold;
        [SerializeField]
        Button btnUnfold;

        [SerializeField]
        List<GameObject> foldObjs;
        [SerializeField]
        List<GameObject> unfoldObjs;
	
        /// <summary>
        /// Only other code can read this index. FoldOrUnfold takes the index from the UIHolder
        /// instead.
        /// </summary>
        public int curIdxInList { private get; set; }

        [SerializeField]
        bool isDefaultFold = true;
        /// <summary>
        /// Awake overwrites this through SetFoldState(isDefaultFold), so the initializer only
        /// matters before Awake runs.
        /// </summary>
        bool curSate_Fold = true;
        // Set Component's Variables
        void Awake()
        {
            // Check references
            if (foldRef == null)
            {
                Debug.LogError(Format.UI() + GetComponent<UIHolder>().typeID + "no reference find for list folder item!");
                // Returning here skips the default state and button wiring, so the objects keep
                // the activation they had in the editor.
                return;
            }

            if (unfoldRef == null)
            {
                Debug.LogError(Format.UI() + GetComponent<UIHolder>().typeID + "no reference find for list unfolder item!");
                return;
            }

            foldW = foldRef.GetComponent<RectTransform>().sizeDelta.x;
            foldH = foldRef.GetComponent<RectTransform>().sizeDelta.y;

            unfoldW = unfoldRef.GetComponent<RectTransform>().sizeDelta.x;
            unfoldH = unfoldRef.GetComponent<RectTransform>().sizeDelta.y;

            // Example: a fold rect of 200x60 and an unfold rect of 200x180 give a delta of (0,
            // 120).
            delta = new Vector2(unfoldW - foldW, unfoldH - foldH);

            SetFoldState(isDefaultFold);

            if (btnFold != null)
            {
                btnFold.onClick.AddListener(FoldOrUnfold);
                // Both buttons call the same toggle, so the current state decides the direction,
                // not which button was pressed.
                btnUnfold.onClick.AddListener(FoldOrUnfold);
            }
        }

        void FoldOrUnfold()
        {
            curSate_Fold = !curSate_Fold;
            SetFoldState(curSate_Fold);

            UIHolder holder = GetComponent<UIHolder>();

            if (holder != null)
            {
                // Without a parent holder, the toggle changes only this item's visuals.
                UIHolder parent = UIHub.instance.GetHolder(holder.parentHolderInsID);

                if (parent != null)
                {
                    int l = holder.hostLstObjid;
                    int idx = holder.curIdxInList;
                    parent.SetListFold(l, idx, curSate_Fold);
                }
            }
        }

        public void SetFoldState(bool isFold)
        {
            curSate_Fold = isFold;
            // A true value shows foldObjs and hides unfoldObjs. False does the reverse.
            foldObjs.ForEach(i => i.SetActive(isFold));
            unfoldObjs.ForEach(i => i.SetActive(!isFold));
        }

        public Vector2 GetDelta()
        {
            return delta;
        }
    }
}
