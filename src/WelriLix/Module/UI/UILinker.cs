/*
 * Holds two dictionaries keyed by the same instance id, one for view holders and one for binders,
 * filled separately by AddHolder and SetBinder and emptied together by Remove and Clear. Lookups
 * return null for unknown ids instead of throwing, and the update helpers build on that: each
 * fetches a holder or one of its objects and does nothing when it is missing. SetHolderItemInfo is
 * the path by which list items get their data, and the two name helpers read the static prefab
 * descriptions on UIHub.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Business.UI;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// The registry joining each live UIHolder (view) to its UIBinder (logic) by instance id.
    /// </summary>
    public class UILinker
    {
        private static UILinker _instance;
        public static UILinker instance
        {
            get
            {
                if (_instance == null) _instance = new UILinker();
                return _instance;
            }
        }

        public Dictionary<int, UIHolder> uiHolderDict = new Dictionary<int, UIHolder>();
        private Dictionary<int, UIBinder> binderDict = new Dictionary<int, UIBinder>();

        public void AddHolder(UIHolder holder)
        {
            // Indexer assignment, so a holder whose id is already present replaces the earlier one
            // instead of throwing.
            uiHolderDict[holder.insID] = holder;
        }

        public void SetBinder(int insID, UIBinder binder)
        {
            // Passing null unregisters, so a binder slot can be cleared without touching the
            // holder entry.
            if (binder == null) binderDict.Remove(insID);
            else binderDict[insID] = binder;
        }

        public void Remove(int insID)
        {
            uiHolderDict.Remove(insID);
            binderDict.Remove(insID);
        }

        public void Clear()
        {
            uiHolderDict.Clear();
            binderDict.Clear();
        }

        public UIHolder GetHolder(int insID)
        {
            UIHolder holder;
            uiHolderDict.TryGetValue(insID, out holder);
            return holder;
        }

        public UIBinder GetBinder(int insID)
        {
            UIBinder binder;
            binderDict.TryGetValue(insID, out binder);
            return binder;
        }

        /// <summary>
        /// An item's data: its binder (made on first use) starts with it.
        /// </summary>
        public void SetHolderItemInfo(UIPanelType typeId, int insID, object item)
        {
            var binder = GetBinder(insID);
            // With no registered binder one is made from the holder through UIHub; if the holder
            // is unknown too, the item data is dropped.
            if (binder == null)
            {
                var holder = GetHolder(insID);
                if (holder == null) return;
                binder = UIHub.instance.CreateBinder(holder);
            }
            // CreateBinder may still give null, in which case OnStart is skipped.
            if (binder != null)
            {
                binder.OnStart(item);
            }
        }

        public GameObject GetGameObject(int insID, int objId)
        {
            var holder = GetHolder(insID);
            return holder == null ? null : holder.GetObj(objId);
        }

        public List<GameObject> GetLstPosObjects(int insID, int lstObjId)
        {
            var go = GetGameObject(insID, lstObjId);
            var lst = go == null ? null : go.GetComponent<ILst>();
            // Null when the holder, the object or its ILst component is missing.
            return lst == null ? null : lst.GetPosList();
        }

        public void UpdateText(int insID, int objId, string text)
        {
            var holder = GetHolder(insID);
            if (holder != null) holder.SetText(objId, text);
        }

        public void UpdateState(int insID, int objId, UIStateType state)
        {
            var go = GetGameObject(insID, objId);
            if (go != null) UIHolder.SetState(go, state);
        }

        public void UpdateSize(int insID, int objId, Vector2 size)
        {
            var go = GetGameObject(insID, objId);
            var rt = go == null ? null : go.GetComponent<RectTransform>();
            if (rt != null) rt.sizeDelta = size;
        }

        /// <summary>
        /// The UIPanelClass (as int) of the panel's default prefab.
        /// </summary>
        public int GetPrefabClass(int panelType)
        {
            var descs = UIHub.GetPrefabDescs((UIPanelType)panelType);
            // Only the first description counts; a panel type with no descriptions gives None.
            return descs.Length == 0 ? (int)UIPanelClass.None : (int)descs[0].panelClass;
        }

        /// <summary>
        /// A panel by its UIPanelType name or one of its prefab names; None when there is none.
        /// </summary>
        public UIPanelType GetPanelTypeByName(string name)
        {
            UIPanelType t;
            // Enum.TryParse here is case-sensitive and also accepts numeric strings, so "3" yields
            // the value 3 even if no member has it.
            if (Enum.TryParse(name, out t)) return t;
            // Otherwise panel types are scanned in enum order, and the first whose descriptions
            // include the prefab name wins.
            foreach (UIPanelType p in Enum.GetValues(typeof(UIPanelType)))
            {
                foreach (var d in UIHub.GetPrefabDescs(p))
                {
                    if (d.prefabName == name) return p;
                }
            }
            return UIPanelType.None;
        }
    }
}
