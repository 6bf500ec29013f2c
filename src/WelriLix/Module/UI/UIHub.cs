using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameSystem.ItemSystem;
using UnityEngine;
using WelriLix.Business.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// The panel manager on the UI canvas. LoadUI makes a panel from the prefab its UIPanelType's
    /// [UIPrefabDesc] names (a blank one when the prefab is not there), gets its binder from the
    /// UIHandler method tagged [UIBinderAtt] for the panel and starts it; a widget's event runs the
    /// UIHandler method tagged [UIActionAtt(id, panel)]. The [Events4NotifyAtt] methods are run once
    /// when the UI starts (true) and ends (false).
    /// </summary>
    public class UIHub : MonoBehaviour
    {
        private static UIHub _instance;
        public static UIHub instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<UIHub>();
                    if (_instance == null)
                    {
                        _instance = new GameObject("UIHub").AddComponent<UIHub>();
                    }
                    _instance.Init();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Sizes of the screen the web view pages are laid out for.
        /// </summary>
        public int ScreenWidthUsedByWeb { get; set; }
        public int ScreenHeightUsedByWeb { get; set; }

        private static int lastInsID;
        private bool isInit;
        private bool isNotifyOn;
        /// <summary>
        /// Dialog instance id -> instance id of the backdrop opened under it.
        /// </summary>
        private Dictionary<int, int> dlgBgDict = new Dictionary<int, int>();

        void Awake()
        {
            if (_instance == null) _instance = this;
            Init();
        }

        void Init()
        {
            if (isInit) return;
            isInit = true;
            UILinker.instance.Clear();
            if (GetComponent<Canvas>() == null)
            {
                gameObject.AddComponent<Canvas>();
            }
        }

        #region holders and binders

        public void RegisterHolder(UIHolder holder)
        {
            if (holder.insID == 0)
            {
                holder.insID = ++lastInsID;
            }
            UILinker.instance.AddHolder(holder);
        }

        /// <summary>
        /// The holder's binder from its panel's [UIBinderAtt] factory, linked to it (null when the
        /// panel has none).
        /// </summary>
        public UIBinder CreateBinder(UIHolder holder)
        {
            MethodInfo factory;
            UIBinder binder = null;
            if (Handlers.binders.TryGetValue(holder.typeID, out factory))
            {
                binder = Call(factory, new object[] { holder.insID }) as UIBinder;
            }
            if (binder != null)
            {
                Handlers.binderNames[holder.typeID] = binder.GetType().Name.Substring("UIBinder".Length);
            }
            UILinker.instance.SetBinder(holder.insID, binder);
            return binder;
        }

        public T GetBinder<T>(int insID) where T : UIBinder
        {
            return UILinker.instance.GetBinder(insID) as T;
        }

        public T GetBinder<T>(int insID, bool isLogMissing) where T : UIBinder
        {
            var binder = GetBinder<T>(insID);
            if (binder == null && isLogMissing)
            {
                Debug.LogWarning("UIHub: no binder " + typeof(T).Name + " for holder " + insID);
            }
            return binder;
        }

        public List<T> GetBinders<T>(UIPanelType t) where T : UIBinder
        {
            var list = new List<T>();
            foreach (var holder in GetHolders(t))
            {
                var binder = UILinker.instance.GetBinder(holder.insID) as T;
                if (binder != null) list.Add(binder);
            }
            return list;
        }

        public UIHolder GetHolder(int insID)
        {
            var holder = UILinker.instance.GetHolder(insID);
            return holder == null ? null : holder;
        }

        public List<UIHolder> GetHolders(UIPanelType t)
        {
            return UILinker.instance.uiHolderDict.Values.Where(h => h != null && h.typeID == t).OrderBy(h => h.insID).ToList();
        }

        /// <summary>
        /// The open panels, bottom first.
        /// </summary>
        List<UIHolder> Panels()
        {
            return UILinker.instance.uiHolderDict.Values.Where(h => h != null && !h.isEmbed).OrderBy(h => h.insID).ToList();
        }

        public UIPanelType GetHolderToppest()
        {
            var top = Panels().LastOrDefault(h => h.gameObject.activeSelf && h.typeID != UIPanelType.DialogBG);
            return top == null ? UIPanelType.None : top.typeID;
        }

        public UIPanelType GetHolderToppestIgnoreTipStrsChange()
        {
            var top = Panels().LastOrDefault(h => h.gameObject.activeSelf && h.typeID != UIPanelType.DialogBG && h.typeID != UIPanelType.Tip_StrsChange);
            return top == null ? UIPanelType.None : top.typeID;
        }

        #endregion

        #region load and close

        public GameObject LoadUI(int t, string prefabName = null)
        {
            return LoadUI((UIPanelType)t, prefabName);
        }

        public GameObject LoadUI(UIPanelType t, string prefabName = null)
        {
            var desc = GetPrefabDesc(t, prefabName);
            if (desc == null)
            {
                Debug.LogError("UIHub: no prefab for panel " + t);
                return null;
            }

            // The lobby's bottom menu first moves to the tab the panel belongs to (which clears
            // the other tab's panels), so the panel opens on its own tab.
            UINotifyMgr.Broadcast<UIPanelType>("UI_LoadUIPanel4LobbyMainMenu", t);

            int bgInsID = desc.dlgBG == UIEnum_DlgBG.None ? 0 : OpenDialogBg(desc.dlgBG);

            var go = MakePanel(desc.prefabName, transform);
            var holder = UIHolder.GetOrAdd<UIHolder>(go);
            holder.typeID = t;
            holder.isEmbed = false;
            RegisterHolder(holder);
            var binder = CreateBinder(holder);
            holder.InitView();
            var embedded = StartEmbedded(holder);

            if (bgInsID != 0)
            {
                dlgBgDict[holder.insID] = bgInsID;
                var bg = GetBinder<UIBinderDialogBG>(bgInsID);
                if (bg != null && binder != null)
                {
                    bg.onTriggerHostPanel = binder.OnBtnClose;
                }
            }

            if (binder != null)
            {
                binder.OnStart();
            }
            foreach (var b in embedded)
            {
                b.OnStart();
            }
            UINotifyMgr.Broadcast<int>("ui_open_holder", holder.insID);
            UINotifyMgr.Broadcast<int>("UI_LoadUIPanel", (int)t);
            UINotifyMgr.Broadcast<int>("UI_LoadUIPanel4MainTown", (int)t);
            return go;
        }

        /// <summary>
        /// The panels a prefab embeds (a holder of a panel type under the panel's own): they get
        /// their binder and start with the panel. One the prefab holds hidden (a mode's container)
        /// wakes only when shown, so it gets its binder when the panel sets it (UIHolder.SetSonItem).
        /// </summary>
        List<UIBinder> StartEmbedded(UIHolder panel)
        {
            var binders = new List<UIBinder>();
            foreach (var h in panel.GetComponentsInChildren<UIHolder>(true))
            {
                if (h == panel || h.typeID == UIPanelType.None || !h.gameObject.activeInHierarchy || UILinker.instance.GetBinder(h.insID) != null) continue;
                h.isEmbed = true;
                h.parentHolderInsID = panel.insID;
                RegisterHolder(h);
                var b = CreateBinder(h);
                h.InitView();
                if (b != null) binders.Add(b);
            }
            return binders;
        }

        /// <summary>
        /// An item panel made inside a list or another panel; its binder gets its data later.
        /// </summary>
        public GameObject CreateItem(UIPanelType t, string prefabName, Transform parent, int parentInsID)
        {
            var desc = GetPrefabDesc(t, prefabName);
            var go = MakePanel(desc == null ? t.ToString() : desc.prefabName, parent);
            var holder = UIHolder.GetOrAdd<UIHolder>(go);
            holder.typeID = t;
            holder.isEmbed = true;
            holder.parentHolderInsID = parentInsID;
            RegisterHolder(holder);
            CreateBinder(holder);
            holder.InitView();
            return go;
        }

        /// <summary>
        /// The prefab from Resources/UI, or a blank object named after it.
        /// </summary>
        GameObject MakePanel(string prefabName, Transform parent)
        {
            var prefab = Resources.Load<GameObject>("UI/" + prefabName);
            GameObject go = prefab != null ? Instantiate(prefab) : new GameObject();
            go.name = prefabName;
            go.AddComponent<RectTransform>();
            go.transform.SetParent(parent, false);
            go.SetActive(true);
            return go;
        }

        int OpenDialogBg(UIEnum_DlgBG bg)
        {
            string prefab = null;
            foreach (var d in GetPrefabDescs(UIPanelType.DialogBG))
            {
                if (d.prefabName.StartsWith("UI_DialogBG_" + bg)) prefab = d.prefabName;
            }
            var go = LoadUI(UIPanelType.DialogBG, prefab);
            return go == null ? 0 : go.GetComponent<UIHolder>().insID;
        }

        public void ToggleDialogBg(int insID, bool isShow)
        {
            int bgInsID;
            if (dlgBgDict.TryGetValue(insID, out bgInsID))
            {
                var bg = GetHolder(bgInsID);
                if (bg != null) UIGameObject.ToggleItem(bg.gameObject, isShow);
            }
        }

        /// <summary>
        /// Closes one panel: its binder (and those of its items) end, its backdrop closes, and it
        /// is destroyed. An unknown or closed id does nothing.
        /// </summary>
        public void CloseUI(int insID)
        {
            var holder = GetHolder(insID);
            if (holder == null)
            {
                UILinker.instance.Remove(insID);
                return;
            }
            var under = holder.GetComponentsInChildren<UIHolder>(true);
            // its items moved out from under it (the town's titles, under UIHudText) close with it
            foreach (var h in UILinker.instance.uiHolderDict.Values.Where(h => h != null && h.parentHolderInsID == insID && !under.Contains(h)).ToList())
            {
                CloseUI(h.insID);
            }
            foreach (var h in under.Reverse())
            {
                var binder = UILinker.instance.GetBinder(h.insID);
                UILinker.instance.Remove(h.insID);
                if (binder != null) binder.OnEnd();
            }
            int bgInsID;
            if (dlgBgDict.TryGetValue(insID, out bgInsID))
            {
                dlgBgDict.Remove(insID);
                CloseUI(bgInsID);
            }
            holder.gameObject.SetActive(false);
            Destroy(holder.gameObject);
            UINotifyMgr.Broadcast<int>("UI_UnloadUIPanel", insID);
            UINotifyMgr.Broadcast<int>("UI_UnloadUIPanel4MainTown", insID);
        }

        public void CloseUI(UIPanelType t)
        {
            foreach (var holder in GetHolders(t))
            {
                CloseUI(holder.insID);
            }
        }

        /// <summary>
        /// Closes the stacked panels, keeping the scene's default ones and the global ones.
        /// </summary>
        public void ClearExceptSceneDefault()
        {
            foreach (var holder in Panels())
            {
                if (holder == null) continue;
                if (UIScene.instance.IsSceneDefaultUI((int)holder.typeID) || CheckGlobalPanels(holder.typeID)) continue;
                CloseUI(holder.insID);
            }
        }

        public void Clear4LoadUI(UIPanelType t)
        {
            ClearExceptSceneDefault();
            LoadUI(t);
        }

        /// <summary>
        /// Panels above any menu: basic overlays, dialogs, notices and tests.
        /// </summary>
        public bool CheckGlobalPanels(UIPanelType t)
        {
            switch ((UIPanelClass)UILinker.instance.GetPrefabClass((int)t))
            {
                case UIPanelClass.Basic:
                case UIPanelClass.Dlg:
                case UIPanelClass.Notify:
                case UIPanelClass.Test:
                case UIPanelClass.Splash:
                case UIPanelClass.Module:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Panels outside the menus: those of no class and the award screens.
        /// </summary>
        public bool CheckSpecialPanel(UIPanelType t)
        {
            switch ((UIPanelClass)UILinker.instance.GetPrefabClass((int)t))
            {
                case UIPanelClass.None:
                case UIPanelClass.Award:
                    return true;
            }
            return false;
        }

        #endregion

        #region show and hide

        public void HidePanel(UIPanelType t)
        {
            foreach (var holder in GetHolders(t)) UIGameObject.HidePanel(UILinker.instance.uiHolderDict, holder.insID);
        }

        public void ShowPanel(UIPanelType t)
        {
            foreach (var holder in GetHolders(t)) UIGameObject.ShowPanel(UILinker.instance.uiHolderDict, holder.insID);
        }

        public void HideAll()
        {
            UIGameObject.ToggleAll(UILinker.instance.uiHolderDict, false);
        }

        public void ShowAll()
        {
            UIGameObject.ToggleAll(UILinker.instance.uiHolderDict, true);
        }

        public void ToggleItem(GameObject go, bool isShow)
        {
            UIGameObject.ToggleItem(go, isShow);
        }

        #endregion

        #region events

        /// <summary>
        /// Runs the panel's [UIActionAtt] method for the event with the payload.
        /// </summary>
        public void OnUIEvent(UIPanelType t, int evtId, object[] arr)
        {
            MethodInfo action;
            if (Handlers.actions.TryGetValue(ActionKey(t, evtId), out action))
            {
                Call(action, new object[] { arr });
            }
            else
            {
                Debug.LogWarning("UIHub: no action " + evtId + " for panel " + t);
            }
        }

        /// <summary>
        /// Runs every [Events4NotifyAtt(isAdd)] method once: all registrations when the UI starts,
        /// all removals when it ends.
        /// </summary>
        public void HandleNotifyEvts(bool isAdd)
        {
            if (isNotifyOn == isAdd) return;
            isNotifyOn = isAdd;
            foreach (var m in isAdd ? Handlers.notifyAdd : Handlers.notifyRemove)
            {
                Call(m, null);
            }
        }

        /// <summary>
        /// Ticks the live binders.
        /// </summary>
        public void OnUpdate()
        {
            foreach (var insID in UILinker.instance.uiHolderDict.Keys.ToList())
            {
                var binder = UILinker.instance.GetBinder(insID);
                if (binder != null) binder.OnUpdate();
            }
        }

        /// <summary>
        /// The back key closes the topmost panel that can close (its binder has its own OnBtnClose) through its binder.
        /// </summary>
        public void CommonBack()
        {
            var binder = Panels().Where(h => h.gameObject.activeSelf && h.typeID != UIPanelType.DialogBG)
                .Select(h => UILinker.instance.GetBinder(h.insID))
                .LastOrDefault(b => b != null && b.GetType().GetMethod("OnBtnClose", Type.EmptyTypes).DeclaringType != typeof(UIBinder));
            if (binder != null) binder.OnBtnClose();
        }

        #endregion

        #region dialogs

        public void LoadCheckDialogUI(string title, string msg, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict, Action<UIEnum_CheckDlgBtnType> onBtnResponce = null)
        {
            var binder = LoadBinder<UIBinderCheckDialog>(UIPanelType.CheckDialog);
            if (binder != null) binder.SetInfo(title, msg, btnsTextDict, onBtnResponce);
        }

        public void LoadCheckDialog_Notify(string msg, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict, Action<UIEnum_CheckDlgBtnType> onBtnResponce = null)
        {
            var binder = LoadBinder<UIBinderCheckDialog_Notify>(UIPanelType.CheckDialog_Notify);
            if (binder != null) binder.SetInfo(msg, btnsTextDict, onBtnResponce);
        }

        public void LoadCheckDialog_Warning(string msg, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict, Action<UIEnum_CheckDlgBtnType> onBtnResponce = null)
        {
            var binder = LoadBinder<UIBinderCheckDialog_Warning>(UIPanelType.CheckDialog_Warning);
            if (binder != null) binder.SetInfo(msg, btnsTextDict, onBtnResponce);
        }

        public void LoadCheckDialogUI_OneBtn(string msg, Item item, Action onConfirm, Action onCancel, string confirmTxt)
        {
            var binder = LoadBinder<UIBinderCheckDialog_OneBtn>(UIPanelType.CheckDialog_OneBtn);
            if (binder != null) binder.SetInfo(msg, item, onConfirm, onCancel, confirmTxt);
        }

        public void LoadCheckCostDialogUI(string msg, string costIcon, int cost, string confirmTxt, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict, Action<UIEnum_CheckDlgBtnType> onBtnResponce = null)
        {
            var binder = LoadBinder<UIBinderCheckCostDialog>(UIPanelType.CheckCostDialog);
            if (binder != null) binder.SetInfo(msg, costIcon, cost, confirmTxt, btnsTextDict, onBtnResponce);
        }

        public void LoadCheckDialog_Shop(string title, string count, string firstRewardDes, int mode, Dictionary<UIEnum_CheckDlgBtnType, string> btnsTextDict, Action<UIEnum_CheckDlgBtnType> onBtnResponce = null)
        {
            var binder = LoadBinder<UIBinderCheckDialog_Shop>(UIPanelType.CheckDialog_Shop);
            if (binder != null) binder.SetInfo(title, count, firstRewardDes, mode, btnsTextDict, onBtnResponce);
        }

        public void LoadWebViewUI(string title, string url, Action onClose = null)
        {
            var binder = LoadBinder<UIBinderWebView>(UIPanelType.WebView);
            if (binder != null) binder.SetInfo(title, url, onClose);
        }

        /// <summary>
        /// The waiting panel stays while any request waits; one panel at a time.
        /// </summary>
        public void LoadWaiting()
        {
            if (GetHolders(UIPanelType.Waiting).Count == 0)
            {
                LoadUI(UIPanelType.Waiting);
            }
        }

        public void CloseWaiting()
        {
            CloseUI(UIPanelType.Waiting);
        }

        T LoadBinder<T>(UIPanelType t) where T : UIBinder
        {
            var go = LoadUI(t);
            return go == null ? null : go.GetComponent<UIHolder>().GetBinder<T>();
        }

        public Sprite LoadSprite(string spriteName)
        {
            return Resources.Load<Sprite>(spriteName);
        }

        #endregion

        #region panel descriptions and ids

        public static UIPrefabDesc[] GetPrefabDescs(UIPanelType t)
        {
            UIPrefabDesc[] descs;
            if (!Handlers.descs.TryGetValue(t, out descs))
            {
                var field = typeof(UIPanelType).GetField(t.ToString());
                descs = field == null ? new UIPrefabDesc[0] : (UIPrefabDesc[])field.GetCustomAttributes(typeof(UIPrefabDesc), false);
                Handlers.descs[t] = descs;
            }
            return descs;
        }

        static UIPrefabDesc GetPrefabDesc(UIPanelType t, string prefabName)
        {
            var descs = GetPrefabDescs(t);
            if (descs.Length == 0) return null;
            foreach (var d in descs)
            {
                if (d.prefabName == prefabName) return d;
            }
            return descs[0];
        }

        /// <summary>
        /// The panel's id table UIHandler.Objs_&lt;Panel&gt; or Evts_&lt;Panel&gt; (or, where the panel has
        /// none, the one named after its binder: DetailEquip_Bag's UIBinderInventoryEquipDetail), or null.
        /// </summary>
        public static Type GetIdEnum(string kind, UIPanelType t)
        {
            var e = typeof(UIHandler).GetNestedType(kind + t, BindingFlags.Public | BindingFlags.NonPublic);
            string binderName;
            if (e == null && Handlers.binderNames.TryGetValue(t, out binderName))
            {
                e = typeof(UIHandler).GetNestedType(kind + binderName, BindingFlags.Public | BindingFlags.NonPublic);
            }
            return e;
        }

        /// <summary>
        /// The panel's event ids: its Evts_ table, or else the ids of its [UIActionAtt] methods.
        /// </summary>
        public static List<int> GetEventIds(UIPanelType t)
        {
            var ids = new List<int>();
            var e = GetIdEnum("Evts_", t);
            if (e != null)
            {
                foreach (int id in Enum.GetValues(e))
                {
                    if (id != 0 && !ids.Contains(id)) ids.Add(id);
                }
                return ids;
            }
            foreach (var key in Handlers.actions.Keys)
            {
                if ((UIPanelType)(key >> 32) == t) ids.Add((int)(uint)key);
            }
            ids.Sort();
            return ids;
        }

        public static string GetIdName(string kind, UIPanelType t, int id, string fallback)
        {
            var e = GetIdEnum(kind, t);
            string name = e == null ? null : Enum.GetName(e, id);
            return name ?? fallback + id;
        }

        public static int GetIdValue(string kind, UIPanelType t, string name)
        {
            var e = GetIdEnum(kind, t);
            if (e == null || !Enum.IsDefined(e, name)) return 0;
            return (int)Enum.Parse(e, name);
        }

        /// <summary>
        /// The item panel a list or embedded object of a blank panel shows, from its name
        /// (Lst_Reward, SonItem_Reward -> ItemReward or Reward); None when no panel fits.
        /// </summary>
        public static UIPanelType GuessItemType(string objName)
        {
            int i = objName.IndexOf('_');
            string key = i < 0 ? objName : objName.Substring(i + 1);
            UIPanelType t;
            // a numeric key (Obj_1161, a widget id with no name) names no panel
            if (key.Length == 0 || char.IsDigit(key[0])) return UIPanelType.None;
            if (Enum.TryParse("Item" + key, out t) || Enum.TryParse(key, out t)) return t;
            return UIPanelType.None;
        }

        /// <summary>
        /// Runs a UIHandler method; what it throws comes out as itself.
        /// </summary>
        static object Call(MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(UIHandler.instance, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static long ActionKey(UIPanelType t, int evtId)
        {
            return ((long)t << 32) | (uint)evtId;
        }

        /// <summary>
        /// The tagged methods of UIHandler, found once.
        /// </summary>
        static class Handlers
        {
            public static Dictionary<UIPanelType, MethodInfo> binders = new Dictionary<UIPanelType, MethodInfo>();
            public static Dictionary<long, MethodInfo> actions = new Dictionary<long, MethodInfo>();
            public static List<MethodInfo> notifyAdd = new List<MethodInfo>();
            public static List<MethodInfo> notifyRemove = new List<MethodInfo>();
            public static Dictionary<UIPanelType, UIPrefabDesc[]> descs = new Dictionary<UIPanelType, UIPrefabDesc[]>();
            public static Dictionary<UIPanelType, string> binderNames = new Dictionary<UIPanelType, string>();

            static Handlers()
            {
                foreach (var m in typeof(UIHandler).GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    foreach (UIBinderAtt a in m.GetCustomAttributes(typeof(UIBinderAtt), false))
                    {
                        binders[a.uiPanelType] = m;
                    }
                    foreach (UIActionAtt a in m.GetCustomAttributes(typeof(UIActionAtt), false))
                    {
                        actions[ActionKey(a.uiPanelType, a.actionID)] = m;
                    }
                    foreach (Events4NotifyAtt a in m.GetCustomAttributes(typeof(Events4NotifyAtt), false))
                    {
                        (a.isAdd ? notifyAdd : notifyRemove).Add(m);
                    }
                }
            }
        }

        #endregion
    }
}
