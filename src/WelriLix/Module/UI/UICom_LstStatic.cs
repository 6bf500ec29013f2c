/*
 * Drives a fixed pool of pre-placed item GameObjects as a list, optionally inside a ScrollRect.
 * SetItemList shows as many pooled slots as there are data entries, starts their open animations,
 * links each slot's UIHolder back to this list, and passes each entry to UILinker for that holder.
 * Item clicks come back through OnClickFromItem and move the single Selected state. SetItemFocused
 * also moves the container so the chosen item sits near the viewport's middle. The container's own
 * anchoredPosition is the scroll offset, and Prev/Next step it by one item size while Update
 * refreshes those buttons' visibility every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using WelriLix.Business.UI;
using UnityEngine.UI;

namespace WelriLix.Module.UI
{
    public class UICom_LstStatic : UIActionBase, ILst
    {
        [SerializeField]
        private GameObject scrollView;
        [SerializeField]
        private string typeIdx = UIPanelType.None.ToString();
        [SerializeField]
        private UIPanelType itemPanelType;
        [SerializeField]
        private string itemPanelPrefab;

        [SerializeField]
        private bool isU = false;
        [SerializeField]
        private bool isV = false;
        [SerializeField]
        private float rows = 1;
        [SerializeField]
        private float columns = 1;
        [SerializeField]
        private List<GameObject> gameObjList = null;

        [SerializeField]
        private float uOffset = 0f;
        [SerializeField]
        private float vOffset = 0f;

        /// <summary>
        /// Item sizes default to -1, so they must be set in the inspector before any size, paging
        /// or button-visibility math gives usable results.
        /// </summary>
        [SerializeField]
        private float itemWidth = -1;
        [SerializeField]
        private float itemHeight = -1;

        [SerializeField]
        private Vector2 offsetEdge = new Vector2(0f, 0f);

        /// <summary>
        /// When true, ToggleItemVisibility does nothing, so every slot keeps its current active
        /// state whatever the data count.
        /// </summary>
        [SerializeField]
        private bool isStillShow = false;

        [SerializeField]
        private bool isArrange4Static = false;
        [SerializeField]
        private bool isURoll4Static = false;
        [SerializeField]
        private bool isVRoll4Static = false;

        [SerializeField]
        private GameObject btnPrev;
        [SerializeField]
        private GameObject btnNext;

        /// <summary>
        /// Number of slots actually in use: the smaller of the data count and the pool size,
        /// recomputed on every SetItemList.
        /// </summary>
        private int _realShowItemCount = 0;
        [SerializeField]
        private int showNum = 0;

        private bool isPaging = false;
        private bool isShowPagesText = false;

        [SerializeField]
		private UIList embedLst = null;
        [SerializeField]
		private float embedOffset = 0f;
        /// <summary>
        /// When true, SetItemList leaves the container where it is instead of snapping it back to
        /// the origin.
        /// </summary>
        [SerializeField]
        private bool isPosByFocus = false;

        private List<GameObject> posStaticList = null;
        private RectTransform rt;
        /// <summary>
        /// Viewport-sized base size captured once in CheckRectTransform; UpdateSize grows only the
        /// scrolling axis and keeps the other axis from here.
        /// </summary>
        private Vector2 rtOriginSize;
		public Action<RectTransform> onUpdateSize;
        private UIScrollFixed scrollFixed;

		[SerializeField]
		private float delay4Anim = 0;
		[SerializeField]
		private float interval4Anim = 0.2f;
		[SerializeField]
		private int group4Anim = 0;
		private UIStateAnimator stateAnimator;

		/// <summary>
		/// Grid extent from the last UpdateSize, kept so RefreshByEmbedCon can place the embedded
		/// list right after it.
		/// </summary>
		private float newHeight;
		private float newWidth;
		private int objidOnHolder;

		private UIPanelType uiholdType;
		private int uiholdInstanceID;

        /// <summary>
        /// Index of the first visible item for paging; SetItemFocused also overwrites it, so
        /// Prev/Next continue from the focused item.
        /// </summary>
        private int _curShowMinIdx = 0;

        // -------------------------------------------------------

        void Awake()
        {
            InitScrollBar();
            NotifyScrollView4Static();
        }

        /// <summary>
        /// Uses the grandparent as the scroll view when none is assigned and it has a ScrollRect
        /// (the usual ScrollRect &gt; Viewport &gt; Content layout), then makes sure it carries a
        /// UIScrollFixed.
        /// </summary>
        void InitScrollBar()
        {
            if (scrollView == null && base.transform.parent.parent != null && base.transform.parent.parent.GetComponent<ScrollRect>() != null)
            {
                scrollView = base.transform.parent.parent.gameObject;
            }

            if (scrollView != null)
            {
                if (scrollView.GetComponent<UIScrollFixed>() == null)
                {
                    scrollView.AddComponent<UIScrollFixed>();
                }

                scrollFixed = scrollView.GetComponent<UIScrollFixed>();
            }
        }

        void Init4Paging()
        {
            if (scrollView != null && btnPrev != null && btnNext != null)
            {
                UIEventListener.Get(btnPrev).onClick = Prev;
                UIEventListener.Get(btnNext).onClick = Next;
            }
        }

        /// <summary>
        /// Subscribes to the embedded list's size changes and zeroes its size on the scrolling
        /// axis, so it adds nothing until it reports a real size.
        /// </summary>
        void Init4EmbedLst()
        {
            if (embedLst != null)
            {
                embedLst.onUpdateSize += RefreshByEmbedCon;

                Vector2 tempVec2 = embedLst.GetComponent<RectTransform>().sizeDelta;
                if (isU)
                {
                    embedLst.GetComponent<RectTransform>().sizeDelta = new Vector2(0, tempVec2.y);
                }else if (isV)
                {
                    embedLst.GetComponent<RectTransform>().sizeDelta = new Vector2(tempVec2.x, 0);
                }
            }
        }

        /// <summary>
        /// Runs its body only once: caches rt and, when a scroll view exists, resizes the container
        /// to the viewport's size and stores that as the origin size.
        /// </summary>
        void CheckRectTransform()
        {
            if (rt == null)
            { 
                rt = base.GetComponent<RectTransform>();

                if (scrollView != null)
                {
                    rtOriginSize = rt.sizeDelta = scrollView.GetComponent<RectTransform>().sizeDelta;
                }
                else
                {
                    rtOriginSize = rt.sizeDelta;
                }
            }
        }

        void Update()
        {
            UICom_LstFns.CheckPrevNextBtnVisble(btnNext, btnPrev, scrollView, _realShowItemCount, itemWidth, itemHeight, base.transform, isV, isU);
        }

        void NotifyScrollView()
        {
            if (isU)
            {
                if (scrollView != null && scrollFixed != null)
                {
                    scrollFixed.SetScrollDirection(UIScrollViewDir.U);
                }
            }else if (isV)
            {
                if (scrollView != null && scrollFixed != null)
                {
                    scrollFixed.SetScrollDirection(UIScrollViewDir.V);
                }
            }
        }

        /// <summary>
        /// If both roll flags are set, the V call comes last, so vertical wins.
        /// </summary>
        void NotifyScrollView4Static()
        {
            if (scrollView != null && scrollFixed != null)
            {
                if (!isURoll4Static && !isVRoll4Static)
                {
                    scrollFixed.SetScrollDirection(UIScrollViewDir.None);
                }
                else
                {
                    if (isURoll4Static)
                    {
                        scrollFixed.SetScrollDirection(UIScrollViewDir.U);
                    }

                    if (isVRoll4Static)
                    {
                        scrollFixed.SetScrollDirection(UIScrollViewDir.V);
                    }
                }
            }
        }

		/// <summary>
		/// Goes over the whole pool, not only the shown slots. Each animator gets a staggered open
		/// delay; for example, with delay 0 and interval 0.2, item 3 starts at 0.6 seconds plus one
		/// frame's deltaTime.
		/// </summary>
		void OpenItems()
		{
			for( int i = 0 ; i < gameObjList.Count ; i ++ )
			{
				stateAnimator = gameObjList[i].GetComponent<UIStateAnimator>();

				if( stateAnimator != null )
				{
					stateAnimator.current_group_filter = group4Anim;
					stateAnimator.SetStateParams( UIStateType.Open , delay4Anim + interval4Anim * i + Time.deltaTime );
					gameObjList[i].GetComponent<UIHolder>().OnOpen();
				}
			}
		}

        /// <summary>
        /// The event id is used directly as the item's index in the pool.
        /// </summary>
        void OnClickFromItem(int tempUIEventID, params object[] arr)
        {
            UpdateItemSelectedState(tempUIEventID);
        }

        void UpdateItemSelectedState(int idxIdInList)
        {
            SetAllGoDeselected();

            // With no shown items this becomes -1 and the range check skips selection, so
            // everything stays deselected.
            idxIdInList = Mathf.Min(idxIdInList, _realShowItemCount - 1);
            if (idxIdInList >= 0 && idxIdInList < gameObjList.Count)
            {
                UIStateVisual visual = gameObjList[idxIdInList].GetComponent<UIStateVisual>();
                if(visual != null)
                {
                    visual.SetState(UIStateType.Selected);
                }
            }
        }

        void SetAllGoDeselected()
        {
            if(_realShowItemCount > 0)
            {
                for (int i = 0; i < Mathf.Min(_realShowItemCount, gameObjList.Count); i++)
                {
                    UIStateVisual visual = gameObjList[i].GetComponent<UIStateVisual>();
                    if (visual != null)
                    {
                        visual.SetState(UIStateType.Deselected);
                    }   
                }                
            }
        }

        void SetListConPos(Vector2 vec2)
        {
            if (rt == null)
            {
                rt = base.GetComponent<RectTransform>();
            }

            rt.anchoredPosition = vec2;
        }

        /// <summary>
        /// Sizes the container on its scrolling axis from a ceiling division of items per row or
        /// column. For example, 7 items in 3 columns gives 3 rows, and with itemHeight 100, vOffset
        /// 10 and offsetEdge.y 5 the height is 110*3 - 10 + 10 = 330, because the gap after the
        /// last row is removed.
        /// </summary>
        private void UpdateSize(int itemAmount)
        {
            CheckRectTransform();

            if (isV)
            {
                 float tempAmount = itemAmount % columns != 0 ? Mathf.Floor(itemAmount / columns) + 1 : Mathf.Floor(itemAmount / columns);
                newHeight = (itemHeight + vOffset) * tempAmount - vOffset;
                newHeight += offsetEdge.y * 2;
                rt.sizeDelta = new Vector2(rtOriginSize.x, newHeight);
            }
            else if (isU)
            {
                float tempAmount = itemAmount % rows != 0 ? Mathf.Floor(itemAmount / rows) + 1 : Mathf.Floor(itemAmount / rows);
                newWidth = (itemWidth + uOffset) * tempAmount - uOffset;

                newWidth += offsetEdge.x * 2;
                rt.sizeDelta = new Vector2(newWidth, rtOriginSize.y);
            }

            // Reapplies the embedded list after the recompute, so it stays appended past the new
            // grid extent.
            if (embedLst != null && embedLst.gameObject.activeSelf)
            {
                RefreshByEmbedCon(embedLst.GetComponent<RectTransform>());
            }

            if (onUpdateSize != null)
			{
				onUpdateSize( rt );
			}
        }

		/// <summary>
		/// Grows the container by the embedded list's size plus embedOffset and places that list
		/// just past the grid, below it for V and to the right for U. It uses newHeight or newWidth
		/// from the last UpdateSize and assumes rt is already cached.
		/// </summary>
		void RefreshByEmbedCon( RectTransform rtf )
		{
			Vector2 tempVec2 = rtf.sizeDelta;
			if( isV ) 
			{
				rt.sizeDelta = new Vector2( rtOriginSize.x , newHeight + tempVec2.y + embedOffset );
				rtf.anchoredPosition = new Vector2( 0 , - newHeight - embedOffset );
			}
			else if( isU )
			{
				rt.sizeDelta = new Vector2( newWidth + tempVec2.x + embedOffset , rtOriginSize.y );
				rtf.anchoredPosition = new Vector2( newWidth + embedOffset, 0 );
			}
		}

        /// <summary>
        /// Stamps each shown slot's holder with its index, this list's object id and the parent
        /// holder id, and routes its list events to OnClickFromItem. Slots without a UIHolder are
        /// skipped.
        /// </summary>
        void InitAllGameObjsAction()
        {
            for (int i = 0; i < Mathf.Min(_realShowItemCount, gameObjList.Count); i++)
            {
				if( gameObjList[i].GetComponent<UIHolder>() != null )
				{
                    gameObjList[i].GetComponent<UIHolder>().curIdxInList = i;
					gameObjList[i].GetComponent<UIHolder>().hostLstObjid = objidOnHolder;
					gameObjList[i].GetComponent<UIHolder>().parentHolderInsID = hostHolderInsID;
                    gameObjList[i].GetComponent<UIHolder>().onCallEvent4List = OnClickFromItem;
				}
            }
        }

		public void SetObjidOnHolder( int objid )
		{
			objidOnHolder = objid;
		}

        /// <summary>
        /// A null list counts as empty, and entries beyond the pool size are dropped; for example,
        /// 5 entries with 3 slots shows 3. Visibility, wiring and deselection run before the data
        /// is pushed. The whole list object is hidden when nothing is shown.
        /// </summary>
        public List<int> SetItemList<T>(List<T> itemList)
        {
            itemList = itemList == null ? new List<T>() : itemList;
            _realShowItemCount = 0;

            int tempItemLength = itemList.Count;
            _realShowItemCount = Mathf.Min(tempItemLength, gameObjList.Count);

            OpenItems();
            SetAllGameObjsVisible();
            InitAllGameObjsAction();
            SetAllGoDeselected();
            UpdateItemsInfo<T>(itemList);

            if (!isPosByFocus)
            {
                CheckToSetCon(Vector2.zero);
            }

            UICom_LstFns.CheckPrevNextBtnVisble(btnNext, btnPrev, scrollView, _realShowItemCount, itemWidth, itemHeight, base.transform, isV, isU);
            base.gameObject.SetActive(_realShowItemCount > 0);
            // Returns the insIDs of the shown holders in pool order, or null when no item is
            // shown.
            return GetValidGameObjsHolderInsid();
        }

        List<int> GetValidGameObjsHolderInsid()
        {
            List<int> temp = null;
            if(_realShowItemCount > 0)
            {
                temp = new List<int>();
                for (int i = 0; i < Mathf.Min(_realShowItemCount, gameObjList.Count); i++)
                {
                    temp.Add(gameObjList[i].GetComponent<UIHolder>().insID);
                }
            }
            return temp;
        }

        /// <summary>
        /// Which axis gets the offset is chosen by isV/isU, but the offset value itself comes from
        /// the static roll flags inside GetConPosByItemIdx4Static.
        /// </summary>
        public void SetItemFocused(int idx)
        {
            _curShowMinIdx = idx;
            UpdateItemSelectedState(idx);
            if (scrollView != null)
            {
                Vector2 svSize = scrollView.GetComponent<RectTransform>().sizeDelta;

                if (isV)
                {
                    CheckToSetCon(new Vector2(0, GetConPosByItemIdx4Static(idx)));
                }
                else if (isU)
                {                    
                    CheckToSetCon(new Vector2(GetConPosByItemIdx4Static(idx), 0));
                }
            }
        }

        /// <summary>
        /// Index 0 or an empty pool gives 0. Otherwise it centres the item in the original area,
        /// clamped to the scrollable range; for example, item y -500 with origin height 400 gives
        /// 300, within [0, 1000 - 400].
        /// </summary>
        float GetConPosByItemIdx(int idx)
        {
            if (idx != 0 && gameObjList.Count > 0)
            {
                idx = Mathf.Min(idx, _realShowItemCount - 1);
                if (isV)
                {
                    float tempY = gameObjList[idx].GetComponent<RectTransform>().anchoredPosition.y;
                    float tempConY = Mathf.Abs(tempY) - rtOriginSize.y / 2;
                    tempConY = Mathf.Clamp(tempConY, 0, rt.sizeDelta.y - rtOriginSize.y);
                    return tempConY;
                }
                else if (isU)
                {
                    float tempX = gameObjList[idx].GetComponent<RectTransform>().anchoredPosition.x;
                    float tempConX = Mathf.Abs(tempX) - rtOriginSize.x / 2;
                    tempConX = Mathf.Clamp(tempConX, 0, rt.sizeDelta.x - rtOriginSize.x);
                    return tempConX;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns a non-positive offset that brings the item to the viewport's middle. For
        /// example, item x 500 with viewport width 400 gives -300, clamped to [-(1000 - 200), 0]
        /// for a content width of 1000. Index 0 gives 0.
        /// </summary>
        float GetConPosByItemIdx4Static(int idx)
        {
            Vector2 svSize = scrollView.GetComponent<RectTransform>().sizeDelta;
            if (rt == null)
            {
                rt = base.GetComponent<RectTransform>();
            }

            if (idx != 0 && gameObjList.Count > 0)
            {
                if (isVRoll4Static) {
                    float tempY = gameObjList[idx].GetComponent<RectTransform>().anchoredPosition.y;
                    float tempConY = -(Mathf.Abs(tempY) - svSize.y / 2 );
                    tempConY = Mathf.Clamp(tempConY, -(rt.sizeDelta.y - svSize.y / 2), 0);
                    return tempConY;

                }
                else if (isURoll4Static) {
                    float tempX = gameObjList[idx].GetComponent<RectTransform>().anchoredPosition.x ;
                    float tempConX = -(Mathf.Abs(tempX) - svSize.x / 2);
                    tempConX = Mathf.Clamp(tempConX, -(rt.sizeDelta.x - svSize.x / 2), 0);
                    return tempConX;

                }
            }
            return 0;
        }

        /// <summary>
        /// Without a scroll view the container is never moved, so positioning calls have no effect.
        /// </summary>
        public void CheckToSetCon(Vector2 vec2)
        {
            if (scrollView != null)
            { 
                SetListConPos(vec2);
            }
            
        }

        /// <summary>
        /// Hides and resets every slot first, then shows only the first _realShowItemCount slots,
        /// so slots left over from a longer earlier list are cleared.
        /// </summary>
        void SetAllGameObjsVisible()
        {
            foreach( GameObject obj in gameObjList ){
                ToggleItemVisibility( obj , false );
                UICom_LstFns.ResetItem(obj.GetComponent<UIHolder>());
            }

            for (int i = 0; i < Mathf.Min(_realShowItemCount, gameObjList.Count) && i < gameObjList.Count ; i++)
            {
                ToggleItemVisibility(gameObjList[i] , true);
            }
        }

        void ToggleItemVisibility( GameObject obj , bool isShow )
        {       
            if (!isStillShow)
            {
                // Shown and hidden state goes through UIHub rather than SetActive directly.
                UIHub.instance.ToggleItem(obj, isShow);
            }
        }

		/// <summary>
		/// Each entry is routed to UILinker by its slot holder's type and instance id. Slots
		/// without a UIHolder only log a warning, so their data entry is skipped.
		/// </summary>
		void UpdateItemsInfo<T>(List<T> itemList)
		{
            if (gameObjList != null && gameObjList.Count > 0)
            {
                for (int i = 0; i < itemList.Count && i < gameObjList.Count; i++)
                {
                    if (gameObjList[i].GetComponent<UIHolder>() == null)
                    {
                        Debug.LogWarning("====== AlvaZa-UN ===> Don't forget to add UIHolder to the list component on the panel with holder id: " + hostHolderInsID);
                        continue;
                    }

                    uiholdType = gameObjList[i].GetComponent<UIHolder>().typeID;

                    uiholdInstanceID = gameObjList[i].GetComponent<UIHolder>().insID;

                    UILinker.instance.SetHolderItemInfo(uiholdType, uiholdInstanceID, itemList[i]);
                }
            }
		}

        #region Paging Buttons' action

        /// <summary>
        /// Stops once the container's x has reached the last page; for example, a 400-wide viewport
        /// with 6 items of width 100 stops at x &lt;= -100. The bound test uses x only.
        /// </summary>
        void Next(GameObject go)
        {
            Debug.Log("====== AlvaZa-UN ===> list press btnNext: " + go.name);
            Vector2 conPos = base.transform.GetComponent<RectTransform>().anchoredPosition;

            Vector2 svSize = scrollView.GetComponent<RectTransform>().sizeDelta;

            if (conPos.x <= svSize.x - _realShowItemCount * itemWidth + itemWidth)
            {
                return;
            }

            _curShowMinIdx += 1;
            _curShowMinIdx = Mathf.Min(_curShowMinIdx, _realShowItemCount);


            if (_curShowMinIdx < _realShowItemCount)
            {
                MoveCon(1);
            }
        }

        /// <summary>
        /// Refuses to move once the container is at or right of x = 0, the start of the list.
        /// </summary>
        void Prev(GameObject go)
        {
            Debug.Log("====== AlvaZa-UN ===> list press btnPrev: " + go.name);
            if (base.transform.GetComponent<RectTransform>().anchoredPosition.x >= 0)
            {
                return;
            }

            _curShowMinIdx -= 1;
            _curShowMinIdx = Mathf.Max(_curShowMinIdx, 0);

            if (_curShowMinIdx >= 0)
            {
                MoveCon(-1);
            }
        }

        /// <summary>
        /// Sets an absolute position from _curShowMinIdx instead of adding a step. U moves left by
        /// whole item widths and V moves up by whole item heights, and the other axis is reset to
        /// 0.
        /// </summary>
        void MoveCon(int direction = 0)
        {
            float newPos = 0;

            if (isU)
            {
                newPos = -_curShowMinIdx * itemWidth;
                base.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(newPos, 0);
            }
            else if (isV)
            {
                newPos = _curShowMinIdx * itemHeight;
                base.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, newPos);
            }
        }

        #endregion

        #region ILst 接口

        public List<GameObject> GetPosList()
        {
            return posStaticList;
        }

        #endregion
    }
}
