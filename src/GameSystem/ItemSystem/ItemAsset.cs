/*
 * ItemAsset is a serializable database entry describing one kind of item: its type, icon names,
 * value, level, stack limit, quality, slot, class limit, prefab and description. UpdateByPrototype
 * fills it from an item_config and, for equipment, from the matching equip config. It uses the
 * dress config to tell avatar items from dresses, and its itemType decides which Item subclass
 * ItemDatabase creates.
 */
using System;
using UnityEngine;

namespace GameSystem.ItemSystem
{
    [Serializable]
    public class ItemAsset : BaseDatabaseAsset
    {
        /// <summary>
        /// The fields are serialized so that their values are stored in the database asset.
        /// </summary>
        [SerializeField]
        ItemType _itemType;
        [SerializeField]
        Sprite _icon;
        [SerializeField]
        string _iconName;
        [SerializeField]
        string _iconOverlayName;
        [SerializeField]
        int _itemValue;
        [SerializeField]
        int _itemLevel;
        [SerializeField]
        int _stackMax;
        [SerializeField]
        ItemQualityType _quality;
        [SerializeField]
        EquipmentSlotType _slot;
        [SerializeField]
        CharacterClassType _classType;
        [SerializeField]
        GameObject _prefab;
        [SerializeField]
        string _prefabName;
        [SerializeField]
        string _description;

        public ItemType itemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }

        public Sprite Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        public string IconName
        {
            get { return _iconName; }
            set { _iconName = value; }
        }

        public string IconOverlayName
        {
            get { return _iconOverlayName; }
            set { _iconOverlayName = value; }
        }

        public int ItemValue
        {
            get { return _itemValue; }
            set { _itemValue = value; }
        }

        public int ItemLevel
        {
            get { return _itemLevel; }
            set { _itemLevel = value; }
        }

        public int StackMax
        {
            get { return _stackMax; }
            set { _stackMax = value; }
        }

        public ItemQualityType Quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        public CharacterClassType ClassLimit
        {
            get { return _classType; }
            set { _classType = value; }
        }

        public EquipmentSlotType Slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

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

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// The id, name, description and icon names are overwritten on every call, so an existing
        /// asset can be refreshed in place when prototype data changes.
        /// </summary>
        public void UpdateByPrototype(item_config config)
        {
            Id = config.id;
            Name = config.name;
            Description = config.description;
            IconName = config.icon;
            IconOverlayName = config.icon_overlay;
            // Item types without a case, and the none type with an id of 100 or more, leave
            // itemType as it was before this call.
            switch ((ENUM_ITEM_TYPE)config.item_type)
            {
                case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_NONE:
                    {
                        if (config.id < 100)
                        {
                            itemType = ItemType.Currency;
                        }
                        break;
                    }
                case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_EQUIP:
                    {
                        itemType = ItemType.Equipment;
                        break;
                    }
                case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_JEWEL:
                    {
                        itemType = ItemType.Jewel;
                        break;
                    }
                case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_RECIPE:
                    {
                        itemType = ItemType.Recipe;
                        break;
                    }
                case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_MATERIAL:
                case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_PET_SEGMENT:
                case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_PET_FOOD:
                case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_POTION:
                case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_OTHER:
                case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_CHEST:
                    {
                        // These kinds all become ItemType.None, which ItemDatabase creates as
                        // plain Item instances built from the asset.
                        itemType = ItemType.None;
                        break;
                    }
                case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_AVATAR:
                    {
                        // An avatar-typed item becomes Avatar when it has no dress config or its
                        // dress_part is 101, and Dress otherwise.
                        if (PrototypeStorage.Instance.dict_dress_config.ContainsKey(Id))
                        {
                            dress_config dressConfig = PrototypeStorage.Instance.dict_dress_config[Id];
                            if (dressConfig.dress_part == 101)
                            {
                                itemType = ItemType.Avatar;
                            }
                            else
                            {
                                itemType = ItemType.Dress;
                            }
                        }
                        else
                        {
                            itemType = ItemType.Avatar;
                        }
                        break;
                    }
            }

            // Level, stack size and quality are set before the equipment check, so they are kept
            // even when the equip config lookup below fails.
            ItemLevel = config.level;
            StackMax = config.pile;
            Quality = (ItemQualityType)config.rare;

            // Only a raw item_type of 1 reads the equip config; other items keep their previous
            // slot, class limit and prefab name.
            if (config.item_type == 1)
            {
                if (!PrototypeStorage.Instance.dict_equip_config.ContainsKey(config.id))
                {
                    Debug.LogError("PrototypeError: equip_config not found! id = " + config.id);
                    return;
                }
                equip_config equipConfig = PrototypeStorage.Instance.dict_equip_config[config.id];
                {
                    Slot = (EquipmentSlotType)equipConfig.part;
                    // A None slot is only logged; the class limit and prefab name are still
                    // applied after it.
                    if (Slot == EquipmentSlotType.None)
                    {
                        Debug.LogError("Prototype Error: Equipment Slot is None! id = " + equipConfig.id);
                    }
                    ClassLimit = (CharacterClassType)equipConfig.career;
                    PrefabName = equipConfig.model;
                }
            }
        }
    }
}
