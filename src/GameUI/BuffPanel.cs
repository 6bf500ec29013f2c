/*
 * Mirrors the player's buffs as pooled icons, showing only buffs whose DisplayType equals this
 * panel's BuffDisplayType. OnStart subscribes once to the player's add and remove buff events and
 * creates icons for buffs already present; if no player exists at Start, OnPlayerInitialized
 * retries later. Display type 3 goes to a vertical list of SpecialBuffIcon, and all other types go
 * to a horizontal row of BuffIcon. Icons are keyed by buff Id: a repeat raises a stack count, a
 * removal lowers it, and the icon returns to the pool only when its last stack goes. Every change
 * re-lays out the affected list.
 */
namespace GameUI
{
    using AssetBundles;
    using System;
    using System.Collections.Generic;
    using GameSystem.SkillSystem;
    using GameSystem;
    using UnityEngine;
    using UnityEngine.UI;
    using Utility;
    public class BuffPanel : MonoBehaviour
    {
        /// <summary>
        /// Buffs of this display type use the "SpecialBuff" pool and the vertical layout.
        /// </summary>
        const int SpecialDisplayType = 3;

        /// <summary>
        /// A panel shows only buffs whose DisplayType equals this value, so several panels can
        /// split buffs by type.
        /// </summary>
        public int BuffDisplayType;
        /// <summary>
        /// Gap between icons; AlignBuffs applies it horizontally and AlignSpecialBuffs applies it
        /// vertically.
        /// </summary>
        public float verticalOffset;
        /// <summary>
        /// Distance from the panel origin to the first icon; icons extend leftward from there.
        /// </summary>
        public float leftOffset;
        bool _inited;
        Character _player;
        List<BuffIcon> _buffs;
        List<SpecialBuffIcon> _specialbuffs;
        RectTransform _rect;

        public bool Inited
        {set{ _inited = value; }get { return _inited; }}

        /// <summary>
        /// Lazily caches ActorManager's player. Any assignment, whatever its value, only clears the
        /// cache, so the next read fetches the current player again.
        /// </summary>
        public Character player
        {
            get
            {
                if (_player == null)
                {
                    _player = ActorManager.Instance.player;
                }
                return _player;
            }
            set
            {
                _player = null;
            }
        }

        public List<BuffIcon> Buffs
        {
            get
            {
                if (_buffs == null)
                {
                    _buffs = new List<BuffIcon>();
                }
                return _buffs;
            }
        }

        public List<SpecialBuffIcon> SpecialBuffs
        {
            get
            {
                if (_specialbuffs == null)
                {
                    _specialbuffs = new List<SpecialBuffIcon>();
                }
                return _specialbuffs;
            }
        }

        public RectTransform rect
        {
            get
            {
                if (_rect == null)
                {
                    _rect = GetComponent<RectTransform>();
                }
                return _rect;
            }
        }

        private void Start()
        {
            ActorManager.Instance.OnPlayerInited += OnPlayerInitialized;
            OnStart();
        }
        void OnDestroy()
        {
            // Handlers exist only once Inited is set, and a recycled player is left alone.
            if (Inited && _player != null && !_player.Recycled)
            {
                _player.Buffs.OnAddBuff -= OnAddBuffCallback;
                _player.Buffs.OnRemoveBuff -= OnRemoveBuffCallback;
                _player = null;
            }
        }
        public void OnStart()
        {
            // Inited prevents a second subscription when both Start and OnPlayerInited call this.
            if ((!Inited) && player != null)
            {
                player.Buffs.OnAddBuff += OnAddBuffCallback;
                player.Buffs.OnRemoveBuff += OnRemoveBuffCallback;
                // Without this loop, buffs applied before the panel subscribed would have no icon.
                foreach(var buffObj in player.Buffs.Buffs)
                {
                    AddBuffIcon(buffObj);
                }
                Inited = true;
            }
        }
        public void AddBuffIcon(GameSystem.SkillSystem.Buff buff)
        {
            // Buffs of other display types never create or stack icons here.
            if (buff.DisplayType != BuffDisplayType)
            {
                return;
            }
            bool find= false;
            if (buff.DisplayType == SpecialDisplayType)
            {
                SpecialBuffIcon obj = null;
                for (int i=0;i<SpecialBuffs.Count;i++)
                {
                    var sbi = SpecialBuffs[i];
                    // Matching is by Id only. A second buff with the same Id stacks onto the
                    // existing icon, and the icon's buff reference is replaced by the newest buff.
                    if (sbi.buff.Id == buff.Id)
                    {
                        find = true;
                        obj = sbi;
                        break;
                    }
                }

                if(find)
                {
                    obj.StackCount += 1;
                    obj.buff = buff;
                }
                else
                {
                    // If the pool returns nothing, the method exits with no icon and no relayout,
                    // and a later remove for this Id finds nothing.
                    var objIcon = ObjectPool.GetPooledObject("SpecialBuff", 1);
                    if (objIcon == null)
                    {
                        return;
                    }
                    objIcon.transform.SetParent(transform);
                    objIcon.transform.localScale = Vector3.one;
                    obj = objIcon.GetComponent<SpecialBuffIcon>();
                    obj.SetupBuff(buff);
                    SpecialBuffs.Add(obj);
                }
                AlignSpecialBuffs();
            }
            else
            {
                BuffIcon obj = null;
                for (int i = 0; i < Buffs.Count; i++)
                {
                    var sbi = Buffs[i];
                    if (sbi.buff.Id == buff.Id)
                    {
                        find = true;
                        obj = sbi;
                        break;
                    }
                }

                if (find)
                {
                    obj.StackCount += 1;
                    obj.buff = buff;
                }
                else
                {
                    var objIcon = ObjectPool.GetPooledObject("Buff", 1);
                    if (objIcon == null)
                    {
                        return;
                    }
                    objIcon.transform.SetParent(transform);
                    objIcon.transform.localScale = Vector3.one;
                    obj = objIcon.GetComponent<BuffIcon>();
                    obj.SetupBuff(buff);
                    Buffs.Add(obj);
                }
                AlignBuffs();
            }
        }
        public void RemoveBuffIcon(GameSystem.SkillSystem.Buff buff)
        {
            // Unlike AddBuffIcon, there is no BuffDisplayType filter here. Any non-special buff is
            // looked up in the horizontal list by Id, and nothing happens if it is absent.
            if (buff.DisplayType != SpecialDisplayType)
            {
                for (int i = 0; i < Buffs.Count; i++)
                {
                    var bi = Buffs[i];
                    if (bi.buff.Id == buff.Id)
                    {
                        // A stacked icon loses one stack, so StackCount 3 becomes 2 and the icon
                        // stays. At one stack the icon is removed, its buff cleared, and it is
                        // returned to the pool.
                        if (bi.StackCount > 1)
                        {
                            bi.StackCount -= 1;
                        }
                        else
                        {
                            Buffs.Remove(bi);
                            bi.buff = null;
                            ObjectPool.ReturnObjectToPool(bi.gameObject);
                        }
                        break;
                    }
                }

                AlignBuffs();
            }
            else
            {
                for (int i = 0; i < SpecialBuffs.Count; i++)
                {
                    var bi = SpecialBuffs[i];
                    if (bi.buff.Id == buff.Id)
                    {
                        if (bi.StackCount > 1)
                        {
                            bi.StackCount -= 1;
                        }
                        else
                        {
                            SpecialBuffs.Remove(bi);
                            bi.buff = null;
                            ObjectPool.ReturnObjectToPool(bi.gameObject);
                        }
                        break;
                    }
                }

                AlignSpecialBuffs();
            }
        }
        void OnPlayerInitialized(object sender,EventArgs args)
        {
            OnStart();
        }

        void OnAddBuffCallback(object sender,BuffEventArg args)
        {
            AddBuffIcon(args.BuffObj);
        }
        void OnRemoveBuffCallback(object sender, BuffEventArg args)
        {
            RemoveBuffIcon(args.BuffObj);
        }
        /// <summary>
        /// Places icons right to left from the panel origin, each centred on the top edge. Example:
        /// leftOffset 10, width 40, rect 40x40 and verticalOffset 5 give x = -30 for index 0 and x
        /// = -75 for index 1, with y = -20 for both.
        /// </summary>
        public void AlignBuffs()
        {
            for (int i = 0; i < Buffs.Count; i++)
            {
                var bi = Buffs[i];
                Vector3 pos = new Vector3(-leftOffset-(bi.width+verticalOffset)*i-bi.rectTransform.rect.width*0.5f, -bi.rectTransform.rect.height*0.5f, 0);
                bi.rectTransform.localPosition = pos;
            }
        }

        /// <summary>
        /// Stacks special icons downward in one column at x = -leftOffset - width/2. Example:
        /// height 30 and verticalOffset 5 give y = -15 for index 0 and y = -50 for index 1.
        /// </summary>
        public void AlignSpecialBuffs()
        {
            for (int i = 0; i < SpecialBuffs.Count; i++)
            {
                var bi = SpecialBuffs[i];
                Vector3 pos = new Vector3(-leftOffset-bi.width*0.5f, -(bi.height + verticalOffset) * i - bi.height * 0.5f, 0);
                bi.rectTransform.localPosition = pos;
            }
        }
    }
}
