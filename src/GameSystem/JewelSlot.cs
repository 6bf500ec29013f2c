/*
 * Holds one jewel socket in an equipment slot and reports each change of its jewel through
 * OnEquip, which EquipmentSlot uses to rebuild its stats.
 */
using System;
using UnityEngine;

namespace GameSystem
{
    namespace ItemSystem
    {
        public class JewelSlot : SlotBase
        {
            private EquipmentSlotType _equipmentSlot;

            private int _slotId;

            private Jewel _jewel;

            public event EventHandler<JewelSlotEventArgs> OnEquip;

            public JewelSlot()
            {
            }
            public EquipmentSlotType EquipSlot
            {
                get
                {
                    return _equipmentSlot;
                }
                set
                {
                    _equipmentSlot = value;
                }
            }
            public int SlotId
            {
                get
                {
                    return _slotId;
                }
                set
                {
                    _slotId = value;
                }
            }

            public Jewel jewel
            {
                get
                {
                    return _jewel;
                }
                set
                {
                    // Fires only on an actual change, passing the slot type, index and new jewel,
                    // which is null when a jewel is removed.
                    if (_jewel != value)
                    {
                        _jewel = value;
                        if (OnEquip != null)
                        {
                            OnEquip(this, new JewelSlotEventArgs(EquipSlot, SlotId, jewel));
                        }
                    }
                }
            }
            /// <summary>
            /// Drops every subscriber, including an owning EquipmentSlot's OnEquipJewel handler.
            /// </summary>
            public void ClearCallbacks()
            {
                OnEquip = null;
            }
        }
    }
}
/// <summary>
/// Declared outside the namespaces, so its members name the item types with full
/// GameSystem.ItemSystem qualification.
/// </summary>
public class JewelSlotEventArgs : EventArgs
{
    private int _slot;
    GameSystem.ItemSystem.EquipmentSlotType _equipmentSlot;
    GameSystem.ItemSystem.Jewel _jewel;
    public JewelSlotEventArgs(GameSystem.ItemSystem.EquipmentSlotType equipSlot, int slot, GameSystem.ItemSystem.Jewel jewel)
    {
        _equipmentSlot = equipSlot;
        _slot = slot;
        _jewel = jewel;
    }

    public int Slot
    {
        get
        {
            return _slot;
        }
    }

    public GameSystem.ItemSystem.EquipmentSlotType equipSlot
    {
        get
        {
            return _equipmentSlot;
        }
    }
    public GameSystem.ItemSystem.Jewel jewel
    {
        get
        {
            return _jewel;
        }
    }
}
