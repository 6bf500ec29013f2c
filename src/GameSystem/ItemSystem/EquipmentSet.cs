/*
 * Holds the runtime state of one set piece: its id, name, slot and the id of the set collection it
 * belongs to. UpdateByStorage fills these from an enchant_config row. Only id, name and slot type
 * are serialized by Unity. The collection id and the equipped flag live only in memory and reset
 * to defaults when the object is deserialized.
 */
namespace GameSystem.ItemSystem
{
    [System.Serializable]
    public class EquipmentSet
    {
        [UnityEngine.SerializeField]
        private int _id;

        [UnityEngine.SerializeField]
        private string _name;

        [UnityEngine.SerializeField]
        private EquipmentSlotType _slotType;

        /// <summary>
        /// This field is not serialized, so after deserialization it is 0 until UpdateByStorage or
        /// the setter assigns it.
        /// </summary>
        private int _setCollectionId;

        private bool _equiped;

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public bool Equiped
        {
            get
            {
                return _equiped;
            }
            set
            {
                _equiped = value;
            }
        }

        public int SetCollectionId
        {
            get
            {
                return _setCollectionId;
            }
            set
            {
                _setCollectionId = value;
            }
        }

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

        /// <summary>
        /// Overwrites id, name, slot and collection id from the row, leaving Equiped unchanged.
        /// </summary>
        public void UpdateByStorage(enchant_config config)
        {
            Id = config.id;
            Name = config.name;
            // The raw part number is cast straight to the enum, so a value with no matching member
            // is kept as an unnamed enum value.
            SlotType = (EquipmentSlotType)config.part;
            SetCollectionId = config.suitid;
        }

        //---------------------BreakCircularReference-----------------------------
        public virtual void Recycle()
        {
        }
        //-------------------------!BreakCircularReference------------------------
    }
}
