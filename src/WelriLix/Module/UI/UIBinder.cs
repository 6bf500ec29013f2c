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
        public int typeID;
        public int insID;

        /// <summary>
        /// The item's index in its parent list (set on the holder by the list).
        /// </summary>
        public int curIdxInList
        {
            get { var h = holder; return h == null ? 0 : h.curIdxInList; }
        }

        /// <summary>
        /// The 3D stages made for this binder's raw images, hidden and shown with the panel.
        /// </summary>
        private List<GameObject> stages = new List<GameObject>();

        protected UIBinder(int uiPanelType, int instanceID)
        {
            typeID = uiPanelType;
            insID = instanceID;
        }

        protected UIHolder holder
        {
            get { return UILinker.instance.GetHolder(insID); }
        }

        #region life cycle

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

        public virtual void OnEnd()
        {
            foreach (var go in stages)
            {
                if (go == null) continue;
                var model = go.GetComponent<IUI3DModel>();
                if (model != null) model.OnEnd();
                else Object.Destroy(go);
            }
            stages.Clear();
        }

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

        GameObject Obj(int objId)
        {
            var h = holder;
            return h == null ? null : h.GetObj(objId);
        }

        protected void onUpdateTxt(int objId, string text)
        {
            var h = holder;
            if (h != null) h.SetText(objId, text);
        }

        protected void onUpdateName(int objId, string name)
        {
            var go = Obj(objId);
            if (go == null) return;
            var n = go.GetComponent<IName>();
            if (n != null) n.SetName(name);
            else UIHolder.GetOrAdd<Text>(go).text = name;
        }

        protected void onUpdateState(int objId, UIStateType state)
        {
            var go = Obj(objId);
            if (go != null) UIHolder.SetState(go, state);
        }

        protected void onUpdateState_ShowOrHide(int objId, bool isShow)
        {
            onUpdateState(objId, isShow ? UIStateType.Show : UIStateType.Hide);
        }

        protected void onUpdateSkipAnim(int objId, UIStateType state)
        {
            var go = Obj(objId);
            if (go == null) return;
            var anim = go.GetComponent<UIStateAnimator>();
            if (anim != null) anim.Skip(state);
            else UIHolder.SetState(go, state);
        }

        protected void onPlayEfx(int objId)
        {
            var go = Obj(objId);
            if (go == null) return;
            var anim = go.GetComponent<UIStateAnimator>();
            if (anim != null) anim.Play(UIStateType.Action1, null);
        }

        protected void onUpdateImg(int objId, string spriteName)
        {
            var go = Obj(objId);
            if (go == null) return;
            UIHolder.GetOrAdd<Image>(go).sprite = UIHub.instance.LoadSprite(spriteName);
        }

        protected void onUpdateNetImg(int objId, string url)
        {
            onUpdateImg(objId, url);
        }

        protected void onUpdateEmoji(int objId, string emoji)
        {
            onUpdateImg(objId, emoji);
        }

        protected void onUpdateColor(int objId, Color color)
        {
            var go = Obj(objId);
            if (go == null) return;
            var g = go.GetComponent<Graphic>();
            if (g != null) g.color = color;
        }

        protected void onUpdateTxtAlign(int objId, TextAnchor align)
        {
            var go = Obj(objId);
            if (go == null) return;
            UIHolder.GetOrAdd<Text>(go).alignment = align;
        }

        protected void onUpdateSize(int objId, Vector2 size)
        {
            var go = Obj(objId);
            if (go == null) return;
            var rt = go.GetComponent<RectTransform>();
            if (rt != null) rt.sizeDelta = size;
        }

        protected void onUpdatePos(int objId, Vector2 pos)
        {
            var go = Obj(objId);
            if (go == null) return;
            var rt = go.GetComponent<RectTransform>();
            if (rt != null) rt.anchoredPosition = pos;
            else go.transform.localPosition = pos;
        }

        protected void onSetParent(GameObject child, int objId)
        {
            var go = Obj(objId);
            if (go != null && child != null) child.transform.SetParent(go.transform, false);
        }

        protected void onUpdateProgress(int objId, float cur, float max)
        {
            var go = Obj(objId);
            if (go == null) return;
            var slider = UIHolder.GetOrAdd<Slider>(go);
            slider.maxValue = max;
            slider.value = cur;
        }

        protected void onUpdateSlider(int objId, float value)
        {
            var go = Obj(objId);
            if (go == null) return;
            UIHolder.GetOrAdd<Slider>(go).value = value;
        }

        protected void onUpdateSliderMaxAndMinValue(int objId, float max, float min)
        {
            var go = Obj(objId);
            if (go == null) return;
            var slider = UIHolder.GetOrAdd<Slider>(go);
            slider.maxValue = max;
            slider.minValue = min;
        }

        protected void onUpdateToggle(int objId, bool isOn)
        {
            var go = Obj(objId);
            if (go == null) return;
            UIHolder.GetOrAdd<Toggle>(go).isOn = isOn;
        }

        protected void onUpdateIptInitStr(int objId, string text)
        {
            var go = Obj(objId);
            if (go == null) return;
            UIHolder.GetOrAdd<InputField>(go).text = text;
        }

        protected void onUpdateIptLimit(int objId, int limit)
        {
            var go = Obj(objId);
            if (go == null) return;
            UIHolder.GetOrAdd<InputField>(go).characterLimit = limit;
        }

        protected void onUpdateGroupNames(int objId, List<string> names)
        {
            var h = holder;
            if (h != null) h.SetGroupNames(objId, names);
        }

        protected void onUpdateGroupIdx(int objId, int idx)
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
            onUpdateLst(objId, items);
        }

        protected void onUpdateLstFocus(int objId, int idx)
        {
            var go = Obj(objId);
            if (go == null) return;
            var lst = go.GetComponent<UICom_LstStatic>();
            if (lst != null) lst.SetItemFocused(idx);
            var ulst = go.GetComponent<UIList>();
            if (ulst != null) ulst.SetItemFocused(idx);
        }

        protected void onUpdateLstPos(int objId, Vector2 pos)
        {
            var go = Obj(objId);
            if (go == null) return;
            var lst = go.GetComponent<UICom_LstStatic>();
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
            return go == null ? null : go.GetComponent<IUI3DModel>();
        }

        protected GameObject onUpdateWebView(int objId, string url)
        {
            var go = Obj(objId);
            if (go == null) return null;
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
            var prefab = Resources.Load<GameObject>(stagePrefab);
            if (prefab == null) return null;
            var stage = Object.Instantiate(prefab);
            stage.name = stagePrefab;
            if (stage.GetComponent<IUI3DModel>() == null)
            {
                Object.Destroy(stage);
                return null;
            }
            stages.Add(stage);
            return stage;
        }

        #endregion
    }
}
