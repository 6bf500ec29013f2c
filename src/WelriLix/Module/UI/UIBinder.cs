/*
 * Lets a panel's logic write to its widgets without holding references to them. Every view call
 * looks up the holder again through UILinker by the binder's instance id, finds the widget by its
 * panel-local object id and writes to it. When either is missing, the call does nothing. The
 * constructor points each protected onUpdate* delegate at a default View* method, which subclasses
 * may replace. Stages made for 3D raw images are kept in a list, so Toggle3DModel can show or hide
 * them and OnEnd can end or destroy them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// The logic side of one panel (or list item) instance. UIHub makes it through the panel's
    /// [UIBinderAtt] factory and links it to the panel's UIHolder; each onUpdate* call writes one
    /// widget of that holder, found by the panel-local object id.
    /// </summary>
    public class UIBinder
    {
        /// <summary>
        /// typeID holds the panel type as an int. insID is the key UILinker uses to find this
        /// binder's holder.
        /// </summary>
        public int typeID;
        public int insID;

        /// <summary>
        /// The item's index in its parent list (set on the holder by the list).
        /// </summary>
        public int curIdxInList
        {
            // With no holder linked this reads 0, the same value as the first item of a list.
            get { var h = holder; return h == null ? 0 : h.curIdxInList; }
        }

        /// <summary>
        /// The 3D stages made for this binder's raw images, hidden and shown with the panel.
        /// </summary>
        private List<GameObject> stages = new List<GameObject>();

        /// <summary>
        /// Only subclasses can construct a binder. A subclass that reassigns a delegate after this
        /// base constructor replaces that default for every caller, including the defaults that
        /// forward to it.
        /// </summary>
        protected UIBinder(int uiPanelType, int instanceID)
        {
            typeID = uiPanelType;
            insID = instanceID;
            onUpdateTxt = ViewTxt;
            onUpdateName = ViewName;
            onUpdateState = ViewState;
            onUpdateState_ShowOrHide = ViewState_ShowOrHide;
            onUpdateSkipAnim = ViewSkipAnim;
            onPlayEfx = ViewPlayEfx;
            onUpdateImg = ViewImg;
            onUpdateNetImg = ViewNetImg;
            onUpdateEmoji = ViewEmoji;
            onUpdateColor = ViewColor;
            onUpdateTxtAlign = ViewTxtAlign;
            onUpdateSize = ViewSize;
            onUpdatePos = ViewPos;
            onSetParent = ViewSetParent;
            onUpdateProgress = ViewProgress;
            onUpdateSlider = ViewSlider;
            onUpdateSliderMaxAndMinValue = ViewSliderMaxAndMinValue;
            onUpdateToggle = ViewToggle;
            onUpdateIptInitStr = ViewIptInitStr;
            onUpdateIptLimit = ViewIptLimit;
            onUpdateGroupNames = ViewGroupNames;
            onUpdateGroupIdx = ViewGroupIdx;
            onUpdateLstFocus = ViewLstFocus;
            onUpdateLstPos = ViewLstPos;
        }

        protected UIHolder holder
        {
            // The holder is not cached: it is resolved on each access, so it reads null once the
            // link is gone, and every view method checks for that.
            get { return UILinker.instance.GetHolder(insID); }
        }

        #region life cycle

        /// <summary>
        /// Each lifecycle hook is empty in the base, so an override does not need to call it. OnEnd
        /// is the one exception.
        /// </summary>
        public virtual void OnStart()
        {
        }

        /// <summary>
        /// A list item or embedded item receives its data here.
        /// </summary>
        public virtual void OnStart(object info)
        {
        }

        public virtual void OnUpdate()
        {
        }

        /// <summary>
        /// Called when a list shows the item.
        /// </summary>
        public virtual void OnOpen()
        {
        }

        public virtual void OnBtnClose()
        {
        }

        /// <summary>
        /// Stages that carry an IUI3DModel are told OnEnd and left to handle their own cleanup; any
        /// other stage is destroyed. Destroyed entries compare equal to null and are skipped.
        /// Clearing the list makes a second call do nothing. An override that skips base.OnEnd
        /// leaves the stages alive.
        /// </summary>
        public virtual void OnEnd()
        {
            foreach (var go in stages)
            {
                if (go == null) continue;
                var model = go.GetComponent<IUI3DModel>();
                if (model != null) model.OnEnd();
                else UnityEngine.Object.Destroy(go);
            }
            stages.Clear();
        }

        /// <summary>
        /// Only the model's SetActive is called; the stage objects' own active flags are left
        /// untouched.
        /// </summary>
        public void Toggle3DModel(bool isShow)
        {
            foreach (var go in stages)
            {
                if (go == null) continue;
                var model = go.GetComponent<IUI3DModel>();
                if (model != null) model.SetActive(isShow);
            }
        }

        #endregion

        #region view updates

        // Each writes one widget of the bound view, found by the panel-local object id.
        protected Action<int, string> onUpdateTxt;
        protected Action<int, string> onUpdateName;
        protected Action<int, UIStateType> onUpdateState;
        protected Action<int, bool> onUpdateState_ShowOrHide;
        protected Action<int, UIStateType> onUpdateSkipAnim;
        protected Action<int> onPlayEfx;
        protected Action<int, string> onUpdateImg;
        protected Action<int, string> onUpdateNetImg;
        protected Action<int, string> onUpdateEmoji;
        protected Action<int, Color> onUpdateColor;
        protected Action<int, TextAnchor> onUpdateTxtAlign;
        protected Action<int, Vector2> onUpdateSize;
        protected Action<int, Vector2> onUpdatePos;
        protected Action<GameObject, int> onSetParent;
        protected Action<int, float, float> onUpdateProgress;
        protected Action<int, float> onUpdateSlider;
        protected Action<int, float, float> onUpdateSliderMaxAndMinValue;
        protected Action<int, bool> onUpdateToggle;
        protected Action<int, string> onUpdateIptInitStr;
        protected Action<int, int> onUpdateIptLimit;
        protected Action<int, List<string>> onUpdateGroupNames;
        protected Action<int, int> onUpdateGroupIdx;
        protected Action<int, int> onUpdateLstFocus;
        protected Action<int, Vector2> onUpdateLstPos;

        /// <summary>
        /// Returns null when no holder is linked, so every caller guards against a null object
        /// before writing.
        /// </summary>
        GameObject Obj(int objId)
        {
            var h = holder;
            return h == null ? null : h.GetObj(objId);
        }

        void ViewTxt(int objId, string text)
        {
            var h = holder;
            if (h != null) h.SetText(objId, text);
        }

        /// <summary>
        /// A widget that implements IName sets its own caption. Otherwise the text goes to the
        /// object's Text component, obtained through UIHolder.GetOrAdd.
        /// </summary>
        void ViewName(int objId, string name)
        {
            var go = Obj(objId);
            if (go == null) return;
            var n = go.GetComponent<IName>();
            if (n != null) n.SetName(name);
            else UIHolder.GetOrAdd<Text>(go).text = name;
        }

        void ViewState(int objId, UIStateType state)
        {
            var go = Obj(objId);
            if (go != null) UIHolder.SetState(go, state);
        }

        void ViewState_ShowOrHide(int objId, bool isShow)
        {
            // This goes through the delegate, not ViewState directly, so a subclass that replaces
            // onUpdateState also changes how show and hide are applied.
            onUpdateState(objId, isShow ? UIStateType.Show : UIStateType.Hide);
        }

        /// <summary>
        /// Objects with a UIStateAnimator get the state through Skip. Objects without one have it
        /// set through UIHolder.SetState, as ViewState does.
        /// </summary>
        void ViewSkipAnim(int objId, UIStateType state)
        {
            var go = Obj(objId);
            if (go == null) return;
            var anim = go.GetComponent<UIStateAnimator>();
            if (anim != null) anim.Skip(state);
            else UIHolder.SetState(go, state);
        }

        /// <summary>
        /// Plays the Action1 state with no completion callback. Objects without a UIStateAnimator
        /// are left unchanged.
        /// </summary>
        void ViewPlayEfx(int objId)
        {
            var go = Obj(objId);
            if (go == null) return;
            var anim = go.GetComponent<UIStateAnimator>();
            if (anim != null) anim.Play(UIStateType.Action1, null);
        }

        void ViewImg(int objId, string spriteName)
        {
            var go = Obj(objId);
            if (go == null) return;
            // The sprite is looked up by name through UIHub on every call. Nothing is cached here.
            UIHolder.GetOrAdd<Image>(go).sprite = UIHub.instance.LoadSprite(spriteName);
        }

        void ViewNetImg(int objId, string url)
        {
            // Both the network image and the emoji pass their string through onUpdateImg, so it is
            // resolved as a sprite name by UIHub. Replacing onUpdateImg changes all three.
            onUpdateImg(objId, url);
        }

        void ViewEmoji(int objId, string emoji)
        {
            onUpdateImg(objId, emoji);
        }

        void ViewColor(int objId, Color color)
        {
            var go = Obj(objId);
            if (go == null) return;
            // Graphic is the base of Image, RawImage and Text, so one path colours any of them.
            // Objects with no Graphic keep their colour.
            var g = go.GetComponent<Graphic>();
            if (g != null) g.color = color;
        }

        void ViewTxtAlign(int objId, TextAnchor align)
        {
            var go = Obj(objId);
            if (go == null) return;
            UIHolder.GetOrAdd<Text>(go).alignment = align;
        }

        void ViewSize(int objId, Vector2 size)
        {
            var go = Obj(objId);
            if (go == null) return;
            var rt = go.GetComponent<RectTransform>();
            if (rt != null) rt.sizeDelta = size;
        }

        void ViewPos(int objId, Vector2 pos)
        {
            var go = Obj(objId);
            if (go == null) return;
            var rt = go.GetComponent<RectTransform>();
            // Objects without a RectTransform take the value as localPosition. The Vector2 widens
            // with z set to 0, so a pos of (10, 20) places the object at (10, 20, 0).
            if (rt != null) rt.anchoredPosition = pos;
            else go.transform.localPosition = pos;
        }

        void ViewSetParent(GameObject child, int objId)
        {
            var go = Obj(objId);
            // Passing false keeps the child's local offset, rotation and scale relative to the new
            // parent. A null child or a missing target leaves everything as it was.
            if (go != null && child != null) child.transform.SetParent(go.transform, false);
        }

        void ViewProgress(int objId, float cur, float max)
        {
            var go = Obj(objId);
            if (go == null) return;
            var slider = UIHolder.GetOrAdd<Slider>(go);
            // The maximum is set before the value because the Slider clamps the value to its
            // range. With an old max of 1, setting cur 50 first would be stored as 1.
            slider.maxValue = max;
            slider.value = cur;
        }

        void ViewSlider(int objId, float value)
        {
            var go = Obj(objId);
            if (go == null) return;
            UIHolder.GetOrAdd<Slider>(go).value = value;
        }

        void ViewSliderMaxAndMinValue(int objId, float max, float min)
        {
            var go = Obj(objId);
            if (go == null) return;
            // The arguments come in the order max then min, which is the reverse of the usual
            // order.
            var slider = UIHolder.GetOrAdd<Slider>(go);
            slider.maxValue = max;
            slider.minValue = min;
        }

        void ViewToggle(int objId, bool isOn)
        {
            var go = Obj(objId);
            if (go == null) return;
            // the binder shows the value; only the player's click raises the toggle's event
            UIHolder.GetOrAdd<Toggle>(go).SetIsOnWithoutNotify(isOn);
        }

        void ViewIptInitStr(int objId, string text)
        {
            var go = Obj(objId);
            if (go == null) return;
            UIHolder.GetOrAdd<InputField>(go).text = text;
        }

        void ViewIptLimit(int objId, int limit)
        {
            var go = Obj(objId);
            if (go == null) return;
            // In Unity's InputField, a limit of 0 means no limit on the number of characters.
            UIHolder.GetOrAdd<InputField>(go).characterLimit = limit;
        }

        void ViewGroupNames(int objId, List<string> names)
        {
            var h = holder;
            if (h != null) h.SetGroupNames(objId, names);
        }

        void ViewGroupIdx(int objId, int idx)
        {
            var h = holder;
            if (h != null) h.SetGroupIdx(objId, idx);
        }

        /// <summary>
        /// Each element goes to one item of the list: the item binder's OnStart(element).
        /// </summary>
        protected void onUpdateLst<T>(int objId, List<T> items)
        {
            var h = holder;
            if (h != null) h.SetList(objId, items);
        }

        protected void onUpdateLoopRoll<T>(int objId, List<T> items)
        {
            // Takes the same path as onUpdateLst; no separate looping behaviour is applied at this
            // level.
            onUpdateLst(objId, items);
        }

        void ViewLstFocus(int objId, int idx)
        {
            var go = Obj(objId);
            if (go == null) return;
            var lst = go.GetComponent<UICom_LstStatic>();
            // Both list kinds are checked independently, so an object carrying either one, or
            // both, gets the focus index.
            if (lst != null) lst.SetItemFocused(idx);
            var ulst = go.GetComponent<UIList>();
            if (ulst != null) ulst.SetItemFocused(idx);
        }

        void ViewLstPos(int objId, Vector2 pos)
        {
            var go = Obj(objId);
            if (go == null) return;
            var lst = go.GetComponent<UICom_LstStatic>();
            // Only UICom_LstStatic takes a content position; for a UIList this call does nothing.
            if (lst != null) lst.CheckToSetCon(pos);
        }

        /// <summary>
        /// The embedded item at objId receives the data: its binder's OnStart(data).
        /// </summary>
        protected void onUpdateSonItem<T>(int objId, T data)
        {
            var h = holder;
            if (h != null) h.SetSonItem(objId, data);
        }

        protected GameObject onUpdateRImgByT<T>(int objId, T model, string stagePrefab)
        {
            var stage = LoadStage(stagePrefab);
            if (stage == null) return null;
            // GetComponent cannot be null here because LoadStage rejects stages without an
            // IUI3DModel. The stage is returned so the caller can place it.
            stage.GetComponent<IUI3DModel>().CreateModel<T>(model, null);
            return stage;
        }

        protected GameObject onUpdateRImgByID(int objId, int classId, string stagePrefab)
        {
            var stage = LoadStage(stagePrefab);
            if (stage == null) return null;
            stage.GetComponent<IUI3DModel>().CreateModelByID(classId, null);
            return stage;
        }

        protected object updateRImg(int objId, object model)
        {
            var go = Obj(objId);
            // Returns the widget's IUI3DModel as an object, or null when either the widget or the
            // component is missing.
            return go == null ? null : go.GetComponent<IUI3DModel>();
        }

        protected GameObject onUpdateWebView(int objId, string url)
        {
            var go = Obj(objId);
            if (go == null) return null;
            // An empty object named by the url is created under the widget and handed back to the
            // caller.
            var web = new GameObject(url);
            web.transform.SetParent(go.transform, false);
            return web;
        }

        /// <summary>
        /// A stage prefab (one with an IUI3DModel) per call; a missing prefab gives null, as the
        /// callers expect.
        /// </summary>
        GameObject LoadStage(string stagePrefab)
        {
            // The path is a Resources path. Each call makes a new stage and appends it, so
            // repeated calls accumulate stages until OnEnd clears them.
            var prefab = Resources.Load<GameObject>(stagePrefab);
            if (prefab == null) return null;
            var stage = UnityEngine.Object.Instantiate(prefab);
            stage.name = stagePrefab;
            if (stage.GetComponent<IUI3DModel>() == null)
            {
                // Destroying a stage without an IUI3DModel and returning null keeps the list to
                // model-bearing stages. Callers then use the component without checking for null.
                UnityEngine.Object.Destroy(stage);
                return null;
            }
            stages.Add(stage);
            return stage;
        }

        #endregion
    }
}
