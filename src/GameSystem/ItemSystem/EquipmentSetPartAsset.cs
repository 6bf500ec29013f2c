/*
 * Describes one piece of an equipment set by its id, name and slot. It is filled from an
 * enchant_config row or copied from another piece asset.
 */
namespace GameSystem.ItemSystem
{
    [System.Serializable]
    public class EquipmentSetPartAsset : BaseDatabaseAsset
    {
        [UnityEngine.SerializeField]
        private EquipmentSlotType _slotType;

        public EquipmentSlotType SlotType
        {
            get
            {
                return _slotType;
            }
            set
            {
                _slotType = value;
            }
        }

        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);

            // Throws InvalidCastException if the source is not a piece asset.
            EquipmentSetPartAsset originAsset = (EquipmentSetPartAsset)asset;
            SlotType = originAsset.SlotType;
        }

        public void UpdateByPrototype(enchant_config config)
        {
            Id = config.id;
            Name = config.name;
            // The enchant part number maps directly onto the slot enum.
            SlotType = (EquipmentSlotType)config.part;
        }
    }
}
