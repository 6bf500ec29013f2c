/*
 * Dress is an equipment item whose fashion fields come from the dress config keyed by item id.
 * Storage data sets its slot, class limit, mode, the slot it replaces, its model prefab and its
 * bind point, and CopyFrom carries the mode and the replaced slot over to another instance.
 * EquipmentAttacher reads these fields to decide two things: whether to hang the model on a bind
 * point or skin it onto the skeleton, and which other slot's model to clear.
 */
using UnityEngine;

namespace GameSystem.ItemSystem
{
    /// <summary>
    /// 时装装备类型
    /// </summary>
    public enum DressType
    {
        /// <summary>
        /// 替换
        /// </summary>
        Repalce = 1,
        /// <summary>
        /// 依附
        /// </summary>
        Attachment = 2,
    }

    public class Dress : Equipment
    {
        private DressType _dressType;
        /// <summary>
        /// 指向替换的装备部位
        /// </summary>
        private EquipmentSlotType _relatedSlotType;

        public Dress(int itemId) : base(itemId)
        {
            Type = ItemType.Dress;
        }

        public DressType dressType
        {
            get { return _dressType; }
            set { _dressType = value; }
        }

        public EquipmentSlotType RelatedSlotType
        {
            get { return _relatedSlotType; }
            set { _relatedSlotType = value; }
        }

        public override void InitWithAsset(ItemAsset asset)
        {
            base.InitWithAsset(asset);
        }

        public override void UpdateByStorageData(item_info info)
        {
            base.UpdateByStorageData(info);

            // Without a dress config the method logs and returns, so these fields keep whatever
            // the base update left in them.
            if (!PrototypeStorage.Instance.dict_dress_config.ContainsKey(info.item_id))
            {
                Debug.LogError("Prototype Error: Dress config not found! Id = " + info.item_id);
                return;
            }
            dress_config config = PrototypeStorage.Instance.dict_dress_config[info.item_id];
            Slot = (EquipmentSlotType)config.dress_part;
            ClassLimit = (CharacterClassType)config.career;
            dressType = (DressType)config.mode;
            // replace_part names the slot this dress takes over; Equip leaves that slot alone
            // while the dress is worn and clears that slot's model when the dress is attached.
            RelatedSlotType = (EquipmentSlotType)config.replace_part;
            
            PrefabName = config.effect;
            HelperName = config.bind_point;
        }

        public override void CopyFrom(Item item)
        {
            base.CopyFrom(item);
            Dress other = (Dress)item;
            if (other != null)
            {
                RelatedSlotType = other.RelatedSlotType;
                dressType = other.dressType;
            }
        }
    }
}
