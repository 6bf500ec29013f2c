/*
 * Serializable editor data for one buff component. It holds a saved window rectangle and a link to
 * the owning BuffAsset, which is marked NonSerialized and so is not saved; the constructor sets
 * it.
 */
using System;
using UnityEngine;

namespace GameSystem.SkillSystem
{
    [Serializable]
    public class BuffComponentAsset : ValueListAssets
    {
        [SerializeField]
        Rect _windowRect;
        [NonSerialized]
        BuffAsset _parentAsset;

        public BuffComponentAsset(BuffAsset parent)
        {
            ParentAsset = parent;
        }

        public Rect WindowRect
        {
            get { return _windowRect; }
            set { _windowRect = value; }
        }

        public BuffAsset ParentAsset
        {
            get { return _parentAsset; }
            set { _parentAsset = value; }
        }
    }
}
