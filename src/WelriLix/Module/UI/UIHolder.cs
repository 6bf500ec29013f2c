using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelriLix.Business.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// The view side of one panel (or list item) instance, on its root object. It finds the widget
    /// of an object id or event id among its children by the name of the UIHandler.Objs_/Evts_
    /// member of its panel; where the prefab has none (a blank panel) it makes it on first use:
    /// a Text for text, an Image for images, a Button (or toggle, slider, input field) for events.
    /// A widget's event goes to UIHub, which runs the panel's [UIActionAtt] method.
    /// </summary>
    public class UIHolder : MonoBehaviour
    {
        public int insID;
        public UIPanelType typeID;
        public bool isEmbed;

        [HideInInspector]
        public int curIdxInList;
        [HideInInspector]
        public int hostLstObjid;
        [HideInInspector]
        public int parentHolderInsID;
        [HideInInspector]
        public bool isLogicShow = true;

        /// <summary>
        /// Set by the list the item stands in: told of each event of the item with its index.
        /// </summary>
        public Action<int, object[]> onCallEvent4List;

        private Dictionary<int, GameObject> objDict = new Dictionary<int, GameObject>();
        private Dictionary<int, GameObject> evtDict = new Dictionary<int, GameObject>();
        private HashSet<GameObject> wiredTabs = new HashSet<GameObject>();
        private Dictionary<GameObject, int> groupIdx = new Dictionary<GameObject, int>();
        private bool inScreen = true;
        private int lockerTyp;

        public RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        void Awake()
        {
            if (insID == 0)
            {
                UIHub.instance.RegisterHolder(this);
            }
        }

        /// <summary>
        /// Wires the widgets of the panel: the ones the prefab has, then one per event of the panel.
        /// </summary>
        public void InitView()
        {
            foreach (var w in GetComponentsInChildren<UIActionBase>(true))
            {
                if (InScope(w.transform))
                {
                    Bind(w);
                }
            }
            foreach (int id in UIHub.GetEventIds(typeID))
            {
                GetEvt(id);
            }
        }

        public UIBinder GetBinder()
        {
            return UILinker.instance.GetBinder(insID);
        }

        public T GetBinder<T>() where T : UIBinder
        {
            return GetBinder() as T;
        }

        public void OnOpen()
        {
            var binder = GetBinder();
            if (binder != null) binder.OnOpen();
        }

        #region widgets by id

        public GameObject GetObj(int objId)
        {
            GameObject go;
            if (objDict.TryGetValue(objId, out go) && go != null) return go;
            go = FindOrMake(UIHub.GetIdName("Objs_", typeID, objId, "Obj_"));
            objDict[objId] = go;
            return go;
        }

        public GameObject GetEvt(int evtId)
        {
            GameObject go;
            if (evtDict.TryGetValue(evtId, out go) && go != null) return go;
            string name = UIHub.GetIdName("Evts_", typeID, evtId, "Evt_");
            // an event the prefab's widget sends under another name (PropSell's slider, object 8 and event 5)
            var widget = FindInScope(transform, name) == null ? Array.Find(GetComponentsInChildren<UIActionBase>(true), x => x.curEventID == evtId && InScope(x.transform)) : null;
            go = widget != null ? widget.gameObject : FindOrMake(name);
            evtDict[evtId] = go;
            MakeEventWidget(go, name, evtId);
            return go;
        }

        public void SetText(int objId, string text)
        {
            var go = GetObj(objId);
            var n = go.GetComponent<IName>();
            if (n != null && go.GetComponent<Text>() == null) n.SetName(text);
            else GetOrAdd<Text>(go).text = text;
        }

        /// <summary>
        /// The locker object is shown while the system is locked.
        /// </summary>
        public void SetLocker(int objId, bool isLock)
        {
            GetObj(objId).SetActive(isLock);
        }

        public void SetLockerTyp(int objId, int maskTyp)
        {
            GetObj(objId);
            lockerTyp = maskTyp;
        }

        public void SetInScreen(bool isIn)
        {
            inScreen = isIn;
        }

        public void SetListFold(int lstObjId, int idx, bool isFold)
        {
            var lst = GetObj(lstObjId).GetComponent<UIList>();
            if (lst != null) lst.SetFold(idx, isFold);
        }

        /// <summary>
        /// Hides or shows the backdrop opened for this dialog.
        /// </summary>
        public void ToggleDialogBg(bool isShow)
        {
            UIHub.instance.ToggleDialogBg(insID, isShow);
        }

        public void SetGroupNames(int objId, List<string> names)
        {
            var go = GetObj(objId);
            int evtId = GroupEvent(go);
            for (int i = 0; i < names.Count; i++)
            {
                var tab = EnsureTab(go, evtId, i);
                tab.SetActive(true);
                GetOrAdd<Text>(tab).text = names[i];
            }
            for (int i = names.Count; i < go.transform.childCount; i++)
            {
                go.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Selects the tab as a click on it would: its look, then the group's event (only when the
        /// selection changes, as a toggle set on again stays silent).
        /// </summary>
        public void SetGroupIdx(int objId, int idx)
        {
            var go = GetObj(objId);
            int evtId = GroupEvent(go);
            EnsureTab(go, evtId, idx);
            for (int i = 0; i < go.transform.childCount; i++)
            {
                var visual = go.transform.GetChild(i).GetComponent<UIStateVisual>();
                if (visual != null) visual.SetState(i == idx ? UIStateType.Selected : UIStateType.Deselected);
            }
            if (evtId != 0 && !(groupIdx.TryGetValue(go, out int cur) && cur == idx))
            {
                groupIdx[go] = idx;
                OnCallEvent(evtId, new object[] { idx, insID });
            }
        }

        /// <summary>
        /// The event a tab group sends: the Evts_ id of its name, or else that of its widget (a
        /// group of a panel with no Evts_ table).
        /// </summary>
        int GroupEvent(GameObject group)
        {
            int evtId = UIHub.GetIdValue("Evts_", typeID, group.name);
            var w = group.GetComponent<UIActionBase>();
            return evtId == 0 && w != null ? w.curEventID : evtId;
        }

        /// <summary>
        /// The group's tab i (made when missing), whose click sends the group's event with its value: the number its name
        /// ends with (a prefab's Group_Func_4 sends 4 wherever it stands), else its index.
        /// </summary>
        GameObject EnsureTab(GameObject group, int evtId, int i)
        {
            GameObject tab = i < group.transform.childCount ? group.transform.GetChild(i).gameObject : null;
            for (int n = group.transform.childCount; n <= i; n++)
            {
                tab = new GameObject(group.name + "_" + n);
                tab.AddComponent<RectTransform>();
                tab.transform.SetParent(group.transform, false);
            }
            if (evtId != 0 && wiredTabs.Add(tab))
            {
                int idx = int.TryParse(tab.name.Substring(tab.name.LastIndexOf('_') + 1), out int value) ? value : i;
                GetOrAdd<Button>(tab).onClick.AddListener(() => { groupIdx[group] = idx; OnCallEvent(evtId, new object[] { idx, insID }); });
            }
            return tab;
        }

        public void SetList<T>(int objId, List<T> items)
        {
            var go = GetObj(objId);
            var lstStatic = go.GetComponent<UICom_LstStatic>();
            if (lstStatic != null)
            {
                lstStatic.hostHolderInsID = insID;
                lstStatic.SetObjidOnHolder(objId);
                lstStatic.SetItemList(items);
                return;
            }
            var lst = go.GetComponent<UIList>();
            if (lst == null)
            {
                lst = go.AddComponent<UIList>();
                lst.itemPanelType = UIHub.GuessItemType(go.name);
            }
            lst.hostHolderInsID = insID;
            lst.SetObjidOnHolder(objId);
            lst.SetItemList(items);
        }

        public void SetSonItem<T>(int objId, T data)
        {
            var go = GetObj(objId);
            var son = go.GetComponent<UIHolder>();
            if (son == null || son.insID == 0 || son.typeID != UIPanelType.None && UILinker.instance.GetBinder(son.insID) == null)
            {
                if (son == null)
                {
                    son = go.AddComponent<UIHolder>();
                    son.typeID = UIHub.GuessItemType(go.name);
                }
                son.isEmbed = true;
                son.parentHolderInsID = insID;
                UIHub.instance.RegisterHolder(son);
                UIHub.instance.CreateBinder(son);
                son.InitView();
            }
            UILinker.instance.SetHolderItemInfo(son.typeID, son.insID, data);
        }

        #endregion

        #region events

        void Bind(UIActionBase w)
        {
            w.hostHolderInsID = insID;
            w.onCallEvent = OnCallEvent;
        }

        void MakeEventWidget(GameObject go, string name, int evtId)
        {
            var w = go.GetComponent<UIActionBase>();
            if (w != null)
            {
                Bind(w);
                var slider = go.GetComponent<Slider>();
                if (slider != null) slider.onValueChanged.AddListener(v => OnCallEvent(evtId, new object[] { v, insID }));
                return;
            }
            if (name.StartsWith("Tog"))
            {
                GetOrAdd<Toggle>(go).onValueChanged.AddListener(isOn => OnCallEvent(evtId, new object[] { isOn, insID }));
            }
            else if (name.StartsWith("Slid"))
            {
                GetOrAdd<Slider>(go).onValueChanged.AddListener(v => OnCallEvent(evtId, new object[] { v, insID }));
            }
            else if (name.StartsWith("Ipt") || name.StartsWith("Imput") || name.StartsWith("Input"))
            {
                GetOrAdd<InputField>(go);
                w = go.AddComponent<UIInputField>();
                w.curEventID = evtId;
                Bind(w);
            }
            else if (name.StartsWith("Tab") || name.StartsWith("Gro") || name.EndsWith("_Menu"))
            {
                // a tab group: each tab (the prefab's, or one made by onUpdateGroupNames) sends its index
                for (int i = 0; i < go.transform.childCount; i++)
                {
                    EnsureTab(go, evtId, i);
                }
            }
            else
            {
                var btn = go.AddComponent<UIButton>();
                btn.curEventID = evtId;
                Bind(btn);
                btn.Init();
            }
        }

        /// <summary>
        /// A widget's event: the panel's action runs with the payload, then the list the item
        /// stands in (if any) hears of it.
        /// </summary>
        public void OnCallEvent(int evtId, object[] arr)
        {
            UIHub.instance.OnUIEvent(typeID, evtId, arr);
            if (onCallEvent4List != null)
            {
                onCallEvent4List(curIdxInList, arr);
            }
        }

        #endregion

        #region helpers

        public static T GetOrAdd<T>(GameObject go) where T : Component
        {
            var c = go.GetComponent<T>();
            return c != null ? c : go.AddComponent<T>();
        }

        /// <summary>
        /// Show/Hide switch the object (through its animator when it has one), Enable/Disable its
        /// interaction; the other states go to its state visual and animator.
        /// </summary>
        public static void SetState(GameObject go, UIStateType state)
        {
            if ((state & (UIStateType.Enable | UIStateType.Disable)) != 0)
            {
                var s = (state & UIStateType.Enable) != 0 ? UIStateType.Enable : UIStateType.Disable;
                foreach (var w in go.GetComponents<UIActionBase>()) w.SetStateType(s);
                var btn = go.GetComponent<Button>();
                if (btn != null) btn.interactable = s == UIStateType.Enable;
            }
            if ((state & (UIStateType.Show | UIStateType.Hide)) != 0)
            {
                UIGameObject.ToggleItem(go, (state & UIStateType.Show) != 0);
            }
            var rest = state & ~(UIStateType.Show | UIStateType.Hide | UIStateType.Enable | UIStateType.Disable);
            if (rest == UIStateType.None)
            {
                return;
            }
            var visual = go.GetComponent<UIStateVisual>();
            if (visual != null) visual.SetState(rest);
            var anim = go.GetComponent<UIStateAnimator>();
            if (anim != null) anim.Play(rest, null);
        }

        GameObject FindOrMake(string name)
        {
            var go = FindInScope(transform, name);
            if (go == null)
            {
                go = new GameObject(name);
                go.AddComponent<RectTransform>();
                go.transform.SetParent(transform, false);
            }
            return go;
        }

        static GameObject FindChild(Transform t, string name)
        {
            for (int i = 0; i < t.childCount; i++)
            {
                if (t.GetChild(i).name == name) return t.GetChild(i).gameObject;
            }
            return null;
        }

        /// <summary>
        /// Searches the panel's own objects, not those of the items embedded in it.
        /// </summary>
        static GameObject FindInScope(Transform t, string name)
        {
            for (int i = 0; i < t.childCount; i++)
            {
                var c = t.GetChild(i);
                if (c.name == name) return c.gameObject;
                if (c.GetComponent<UIHolder>() == null)
                {
                    var r = FindInScope(c, name);
                    if (r != null) return r;
                }
            }
            return null;
        }

        bool InScope(Transform t)
        {
            for (var p = t; p != null; p = p.parent)
            {
                var h = p.GetComponent<UIHolder>();
                if (h != null) return h == this;
            }
            return false;
        }

        #endregion
    }
}
