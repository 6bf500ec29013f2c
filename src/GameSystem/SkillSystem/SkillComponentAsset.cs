/*
 * Shared serialized data for one component of a skill: its parent component id, target type,
 * special target id, delay, position and a stored rectangle. It also keeps a non-serialized back
 * reference to the owning SkillAsset, which the constructor sets.
 */
using System;
using UnityEngine;


namespace GameSystem.SkillSystem
{
    [Serializable]
    public class SkillComponentAsset : ValueListAssets
    {
        public SkillComponentAsset(SkillAsset parentAsset)
        {
            ParentAsset = parentAsset;
        }

        [SerializeField]
        int _parentId;
        public int ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        [SerializeField]
        SkillTargetType _targetType;
        public SkillTargetType TargetType
        {
            get { return _targetType; }
            set { _targetType = value; }
        }

        [SerializeField]
        float _timeDelay;
        public float TimeDelay
        {
            get { return _timeDelay; }
            set { _timeDelay = value; }
        }

        /// <summary>
        /// Not serialized, so it is null after Unity deserializes the object unless code sets it
        /// again; the constructor is the only place here that sets it.
        /// </summary>
        [NonSerialized]
        SkillAsset _parentAsset;
        public SkillAsset ParentAsset
        {
            get { return _parentAsset; }
            set { _parentAsset = value; }
        }

        [SerializeField]
        Vector3 _position;
        public Vector3 Position
        {
            get { return _position; }
            set { _position = value; }
        }

        [SerializeField]
        int _targetSpecialId;
        public int TargetSpecialId
        {
            get { return _targetSpecialId; }
            set { _targetSpecialId = value; }
        }

        [SerializeField]
        Rect _windowRect;
        public Rect WindowRect
        {
            get { return _windowRect; }
            set { _windowRect = value; }
        }



        /// <summary>
        /// A non-component argument makes the cast throw, so the null check only covers a null
        /// argument. ParentAsset is not copied, so the copy stays owned by whoever constructed it.
        /// </summary>
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            SkillComponentAsset compAsset = (SkillComponentAsset)asset;
            if (compAsset != null)
            {
                ParentId = compAsset.ParentId;
                TargetType = compAsset.TargetType;
                TargetSpecialId = compAsset.TargetSpecialId;
                TimeDelay = compAsset.TimeDelay;
                Position = compAsset.Position;
                WindowRect = compAsset.WindowRect;
            }
        }
    }
}
