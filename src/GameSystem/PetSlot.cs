/*
 * A numbered slot that can hold one pet and one quest. Its id is fixed at construction and both
 * references can be replaced or cleared freely.
 */
using UnityEngine;

namespace GameSystem
{
    public class PetSlot : SlotBase
    {
        private Pet _pet;
        private Quest _quest;

        public PetSlot(int slotId)
        {
            this.Id = slotId;    
        }

        public Pet pet
        {
            get
            {
                return _pet;
            }
            set
            {
                _pet = value;
            }
        }

        public Quest PetSlotQuest
        {
            get
            {
                return _quest;
            }
            set
            {
                _quest = value;
            }
        }

    }
}
