/*
 * Stores the design-time data for one equipment set: the list of pieces that belong to it and the
 * list of attribute bonuses it grants. CopyFrom makes a deep copy by building fresh child assets.
 * UpdateByPrototype refreshes only the id and name, while EquipmentSetDatabase rebuilds the piece
 * list. Both lists are created on first access, so callers never get null.
 */
using System.Collections.Generic;

using UnityEngine;

namespace GameSystem.ItemSystem
{
    [System.Serializable]
    public class EquipmentSetAsset : BaseDatabaseAsset
    {
        [SerializeField]
        private List<EquipmentSetPartAsset> _setParts;

        [SerializeField]
        private List<AttributeSimpleAsset> _attributes;

        public List<EquipmentSetPartAsset> SetParts
        {
            get
            {
                if (_setParts == null)
                {
                    _setParts = new List<EquipmentSetPartAsset>();
                }
                return _setParts;
            }
        }

        public List<AttributeSimpleAsset> Attributes
        {
            get
            {
                if (_attributes == null)
                {
                    _attributes = new List<AttributeSimpleAsset>();
                }
                return _attributes;
            }
        }

        /// <summary>
        /// Copies the base fields, then replaces both lists with new child assets copied one by
        /// one, so the two assets share no list entries afterwards.
        /// </summary>
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);

            // The cast throws InvalidCastException if the source is any other asset type.
            EquipmentSetAsset originAsset = (EquipmentSetAsset)asset;

            Attributes.Clear();
            foreach (var attr in originAsset.Attributes)
            {
                var attck = new AttributeSimpleAsset();
                attck.CopyFrom(attr);
                Attributes.Add(attck);
            }

            SetParts.Clear();
            foreach (var setPart in originAsset.SetParts)
            {
                var setPartAsset = new EquipmentSetPartAsset();
                setPartAsset.CopyFrom(setPart);
                SetParts.Add(setPartAsset);
            }
        }

        /// <summary>
        /// Attributes and SetParts are left untouched, so bonuses kept in the asset survive a
        /// prototype refresh.
        /// </summary>
        public void UpdateByPrototype(suit_config config)
        {
            Id = config.id;
            Name = config.name;
        }
    }
}
