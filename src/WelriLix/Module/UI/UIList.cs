/*
 * Keeps a growing pool of item objects under its own transform. SetItemList fills the pool from
 * the front, stamps each item's UIHolder with its index, host list object id and parent holder id,
 * and routes item clicks to selection. showCount records how many items are in use so focus
 * changes skip the hidden tail, while the animation helpers and GetPosList cover the whole pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Business.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// A list that makes one item panel (itemPanelType) per element under itself, reusing the items
    /// it made before, and hands each element to the item's binder (OnStart(element)). Items beyond
    /// the elements are hidden.
    /// </summary>
    public class UIList : UIActionBase, ILst
    {
        public UIPanelType itemPanelType;
        [SerializeField]
        public string itemPanelPrefab;
        public bool is_V;
        public bool is_U;
        [SerializeField]
        private float interval4Anim = 0.2f;

        public event Action<RectTransform> onUpdateSize;

        /// <summary>
        /// Items are never removed, only hidden, so the pool keeps the size of the longest list set
        /// so far.
        /// </summary>
        private List<GameObject> items = new List<GameObject>();
        private int objidOnHolder;
        private int showCount;

        public void SetObjidOnHolder(int objid)
        {
            objidOnHolder = objid;
        }

        public List<int> SetItemList<T>(List<T> itemList)
        {
            // A null list counts as empty, so no item is shown and every pooled item is hidden.
            itemList = itemList == null ? new List<T>() : itemList;
            showCount = itemList.Count;
            var insIDs = new List<int>();
            for (int i = 0; i < itemList.Count; i++)
            {
                // Because i rises by one, the pool grows one item at a time only when it runs out;
                // with five pooled items and three elements, items 0 to 2 are reused and 3 and 4
                // are hidden below.
                if (i == items.Count)
                {
                    items.Add(UIHub.instance.CreateItem(itemPanelType, itemPanelPrefab, transform, hostHolderInsID));
                }
                var holder = items[i].GetComponent<UIHolder>();
                holder.curIdxInList = i;
                holder.hostLstObjid = objidOnHolder;
                holder.parentHolderInsID = hostHolderInsID;
                holder.onCallEvent4List = OnClickFromItem;
                UIHub.instance.ToggleItem(items[i], true);
                UILinker.instance.SetHolderItemInfo(holder.typeID, holder.insID, itemList[i]);
                insIDs.Add(holder.insID);
            }
            for (int i = itemList.Count; i < items.Count; i++)
            {
                UIHub.instance.ToggleItem(items[i], false);
            }
            if (onUpdateSize != null)
            {
                // Raised after the show and hide passes so listeners measure the final set of
                // items.
                onUpdateSize(GetComponent<RectTransform>());
            }
            return insIDs;
        }

        void OnClickFromItem(int idx, params object[] arr)
        {
            SetItemFocused(idx);
        }

        /// <summary>
        /// Marks the item at idx selected and the others deselected.
        /// </summary>
        public void SetItemFocused(int idx)
        {
            // An idx outside the shown range leaves every shown item deselected.
            for (int i = 0; i < showCount && i < items.Count; i++)
            {
                var visual = items[i].GetComponent<UIStateVisual>();
                if (visual != null) visual.SetState(i == idx ? UIStateType.Selected : UIStateType.Deselected);
            }
        }

        public void SetFold(int idx, bool isFold)
        {
            if (idx >= 0 && idx < items.Count)
            {
                var folder = items[idx].GetComponent<UILstFolder>();
                if (folder != null) folder.SetFoldState(isFold);
            }
        }

        public void UpdateAnimationInterval()
        {
            for (int i = 0; i < items.Count; i++)
            {
                var anim = items[i].GetComponent<UIStateAnimator>();
                // Item i gets interval4Anim times i for its Open state, so with 0.2 index 3 gets
                // 0.6 and the first item gets 0; hidden pool items are set too.
                if (anim != null) anim.SetStateParams(UIStateType.Open, interval4Anim * i);
            }
        }

        public void SkipItemsAnimation(UIStateType state)
        {
            foreach (var item in items)
            {
                var anim = item.GetComponent<UIStateAnimator>();
                if (anim != null) anim.Skip(state);
            }
        }

        public List<GameObject> GetPosList()
        {
            // Returns the pool list itself, hidden items included, not a copy.
            return items;
        }
    }
}
