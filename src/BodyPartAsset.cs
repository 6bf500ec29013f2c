/*
 * Serializable database asset that pairs an equipment slot with a model object. CopyFrom runs the
 * base copy first, then casts the source to BodyPartAsset, which throws for any other asset type,
 * and takes its slot and model.
 */
using UnityEngine;

using GameSystem.ItemSystem;

[System.Serializable]
public class BodyPartAsset : BaseDatabaseAsset
{
    [SerializeField]
    private EquipmentSlotType _slot;
    [SerializeField]
    private GameObject _model;    

    public EquipmentSlotType Slot
    {
        get { return _slot; }
        set { _slot = value; }
    }

    public GameObject Model
    {
        get { return _model; }
        set { _model = value; }
    }


    public override void CopyFrom(BaseDatabaseAsset asset)
    {
        base.CopyFrom(asset);
        BodyPartAsset bodyPart = (BodyPartAsset)asset;
        Slot = bodyPart.Slot;
        Model = bodyPart.Model;        
    }
}
