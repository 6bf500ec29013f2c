/*
 * Behaviour that swaps the buff owner's model through the Buff model slot while it runs, and
 * clears that slot on stop. The replacement comes from a prefab reference or a prefab name, held
 * in prefab parameter 0 and name parameter 0 of the asset.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 变身
    /// </summary>
    public class TransformBehaviour : BuffBehaviour
    {
        private GameObject _prefab;
        private string _prefabName;
        public GameObject Prefab 
        {
            get { return _prefab; }
            set { _prefab = value; }
        }
        public string PrefabName 
        {
            get { return _prefabName; }
            set { _prefabName = value; }
        }

        public override void InitWithAsset(BuffBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            PrefabName = asset.GetParamName(0);
            Prefab = asset.GetParamPrefab(0);
        }

        public override BuffBehaviourAsset MakeAsset(BuffBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamName(0, PrefabName);
            asset.SetParamPrefab(0, Prefab);
            return asset;
        }

        public override void CopyFrom(BuffBehaviour beh)
        {
            base.CopyFrom(beh);
            TransformBehaviour tb = beh as TransformBehaviour;
            Prefab = tb.Prefab;
            PrefabName = tb.PrefabName;
        }

        public override void DoPerform()
        {
            base.DoPerform();
            // A prefab reference wins over a name, and ChangeModel runs after the slot is set so
            // the new model takes effect. With no prefab and an empty name, the model is left as
            // it is.
            if (Prefab != null)
            {
                ParentBuff.Owner.SetPrefab(CharacterModelType.Buff, Prefab);
                ParentBuff.Owner.ChangeModel();
            }
            else if (PrefabName != string.Empty)
            {
                ParentBuff.Owner.SetPrefabName(CharacterModelType.Buff, PrefabName);
                ParentBuff.Owner.ChangeModel();
            }
        }

        public override void StopBehaviour()
        {
            base.StopBehaviour();
            // Both slot values are cleared before ChangeModel, so neither form stays in the Buff
            // slot when the model is rebuilt.
            ParentBuff.Owner.SetPrefab(CharacterModelType.Buff, null);
            ParentBuff.Owner.SetPrefabName(CharacterModelType.Buff, string.Empty);
            ParentBuff.Owner.ChangeModel();
        }
    }
}
