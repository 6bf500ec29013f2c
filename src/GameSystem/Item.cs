/*
 * Defines the common item model and the EventArgs payloads passed by item and equipment-slot
 * events. An Item is filled from an ItemAsset, given directly or looked up by id, after which
 * UpdateByPrototype replaces its acquisition sources from the item config table;
 * UpdateByStorageData then layers per-instance saved data such as unique id, owner and stack
 * count. Icon, Quality, Prefab, Sprites and Sources are created or loaded on first read.
 * Subclasses can override the virtual init, copy, prototype and recycle methods.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Utility;

namespace GameSystem
{
    namespace ItemSystem
    {
        public class EquipmentEventArgs : EventArgs
        {
            private Equipment _equipment;
            public EquipmentEventArgs(Equipment equip)
            {
                equipment = equip;
            }

            public Equipment equipment
            {
                get { return _equipment; }
                private set { _equipment = value; }
            }
        }

        /// <summary>
        /// Payload for EquipmentSlot.OnEquipmentSlotUpdate, raised after each stat rebuild.
        /// </summary>
        public class EquipmentSlotUpdateArgs : EventArgs
        {
            private EquipmentSlot _slot;

            public EquipmentSlotUpdateArgs(EquipmentSlot slot)
            {
                Slot = slot;
            }

            public EquipmentSlot Slot
            {
                get { return _slot; }
                private set { _slot = value; }
            }
        }

        public class ItemEventArgs : EventArgs
        {
            private Item _item;
            public ItemEventArgs(Item itm)
            {
                item = itm;
            }

            public Item item
            {
                get { return _item; }
                private set { _item = value; }
            }
        }

        /// <summary>
        /// Prefab here is a private auto-property, so code outside this class cannot read or set
        /// it.
        /// </summary>
        public class IItemObject
        {
            GameObject Prefab { get; set; }
        }

        public class Item : IItem
        {
            protected int _id;

            Sprite _icon;

            string _iconName;

            string _iconOverlayName;

            int _itemValue;

            string _name;

            string _description;

            ItemQuality _quality;

            ItemType _itemType;

            CharacterClassType _classLimit;

            int _ownerId;

            int _uid;

            int _itemLevel;

            int _stack;

            int _stackMax;

            GameObject _prefab;

            string _prefabName;

            ENUM_INCOME_SOURCE _obtainSource;

            int _sourceValue;

            List<IncomeSource> _sources;

            protected Character _owner;

            Sprite[] _sprites;

            public Item()
            {

            }

            public Item(int id)
            {
                InitById(id);
            }

            public Item(ItemAsset asset)
            {
                InitWithAsset(asset);
            }

            public virtual int Id
            {
                get { return _id; }
                set { _id = value; }
            }

            public int UId
            {
                get { return _uid; }
                set { _uid = value; }
            }

            public int OwnerID
            {
                get
                {
                    return _ownerId;
                }
                set
                {
                    _ownerId = value;
                }
            }

            public virtual Character Owner
            {
                get
                {
                    return _owner;
                }
                set
                {
                    _owner = value;
                }
            }

            public Sprite Icon
            {
                get
                {
                    // An unset icon reads as AssetManager's dummy icon instead of null.
                    if (_icon == null)
                    {
                        return AssetManager.Instance.DummyIcon;
                    }
                    return _icon;
                }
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
                set
                {
                    _itemLevel = value;
                }
            }

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }

            public CharacterClassType ClassLimit
            {
                get { return _classLimit; }
                set { _classLimit = value; }
            }

            public ItemQuality Quality
            {
                get
                {
                    if(_quality==null)
                    {
                        _quality = new ItemQuality();
                    }
                    return _quality;
                }
                set { _quality = value; }
            }

            public ItemType Type
            {
                get { return _itemType; }
                set { _itemType = value; }
            }

            public int Stack
            {
                get { return _stack; }
                set { _stack = value; }
            }

            public int StackMax
            {
                get { return _stackMax; }
                set { _stackMax = value; }
            }

            public GameObject Prefab
            {
                get
                {
                    // Loaded from Resources by PrefabName on first read and cached; when the load
                    // fails the error is logged and the field stays null, so each later read tries
                    // the load again and logs again.
                    if (_prefab == null)
                    {
                        if (!string.IsNullOrEmpty(PrefabName))
                        {
                            _prefab = Resources.Load<GameObject>
                                (PrefabName);

                            if (_prefab == null)
                            {
                                Debug.LogError("doesn't find Prefab with name: " + PrefabName);
                            }
                        }
                    }
                    return _prefab;
                }
                set { _prefab = value; }
            }

            public string PrefabName
            {
                get { return _prefabName; }
                set { _prefabName = value; }
            }

            public ENUM_INCOME_SOURCE ObtainSource
            {
                get { return _obtainSource; }
                set { _obtainSource = value; }
            }

            public int SourceValue
            {
                get { return _sourceValue; }
                set { _sourceValue = value; }
            }

            protected Sprite[] Sprites
            {
                get
                {
                    // All sprites under the Icon_Equip resources path are loaded once and cached
                    // for later reads.
                    if (_sprites == null)
                    {
                        _sprites = Resources.LoadAll<Sprite>
            ("Icon_Equip");
                    }
                    return _sprites;
                }
            }

            public List<IncomeSource> Sources
            {
                get
                {
                    if (_sources == null)
                    {
                        _sources = new List<IncomeSource>();
                    }
                    return _sources;
                }
            }

            public void InitById(int id)
            {
                ItemAsset asset = ItemDatabase.Instance.GetById(id);
                InitWithAsset(asset);
            }

            /// <summary>
            /// Copies definition data only: UId, owner, ObtainSource and SourceValue keep their
            /// current values. Quality keeps its own instance with just QualityType copied, and
            /// Sources become new IncomeSource entries. Icon is read through its getter, so copying
            /// an item with no icon stores the dummy icon.
            /// </summary>
            public virtual void CopyFrom(Item item)
            {
                Id = item.Id;
                Icon = item.Icon;
                IconName = item.IconName;
                IconOverlayName = item.IconOverlayName;
                ItemValue = item.ItemValue;
                ItemLevel = item.ItemLevel;
                Name = item.Name;
                Description = item.Description;
                StackMax = item.StackMax;
                Stack = item.Stack;
                Quality.QualityType = item.Quality.QualityType;
                Type = item.Type;
                Prefab = item.Prefab;
                PrefabName = item.PrefabName;
                ClassLimit = item.ClassLimit;
                Sources.Clear();
                foreach (var source in item.Sources)
                {
                    Sources.Add(new IncomeSource(source.Source, source.Value));
                }
            }

            /// <summary>
            /// A copy of the same type with its own stack; the other objects it holds are shared.
            /// </summary>
            public Item Clone()
            {
                return (Item)MemberwiseClone();
            }

            public virtual void InitWithAsset(ItemAsset asset)
            {
                Id = asset.Id;
                Icon = asset.Icon;
                Description = asset.Description;
                IconName = asset.IconName;
                IconOverlayName = asset.IconOverlayName;
                ItemValue = asset.ItemValue;
                ItemLevel = asset.ItemLevel;
                Name = asset.Name;
                // Stack is reset to 1 whatever the asset says; StackMax still comes from the
                // asset.
                Stack = 1;
                StackMax = asset.StackMax;
                Quality.QualityType = asset.Quality;
                Type = asset.itemType;
                Prefab = asset.Prefab;
                PrefabName = asset.PrefabName;
                ClassLimit = asset.ClassLimit;
                UpdateByPrototype();
            }

            public virtual void UpdateByPrototype()
            {
                // Without a config row for Id the existing Sources are kept; with one, they are
                // replaced by the parsed id and number pairs, each id cast to a UI panel value.
                if (PrototypeStorage.Instance.dict_item_config.ContainsKey(Id))
                {
                    item_config config = PrototypeStorage.Instance.dict_item_config[Id];
                    List<id_and_num> sourceString = DataParserHelper.getIdAndNumsFromString(config.source);
                    Sources.Clear();
                    foreach (var source in sourceString)
                    {
                        Sources.Add(new IncomeSource((ENUM_UI_PANEL)source.id, source.num));
                    }
                }
            }

            /// <summary>
            /// Applies saved per-instance data. Owner is set only when the saved character id is
            /// the local player's; otherwise the previous Owner stays. When the saved item id has
            /// no config row the error is logged and ItemValue is left unchanged, though UId, owner
            /// and stack are already applied.
            /// </summary>
            public virtual void UpdateByStorageData(item_info info)
            {
                UId = info.id;
                OwnerID = info.character_id;
                if (null != PlayerManager.Instance && PlayerManager.Instance.player.PlayerUID == OwnerID)
                {
                    Owner = PlayerManager.Instance.player;
                }

                Stack = info.amount;
                if (!PrototypeStorage.Instance.dict_item_config.ContainsKey(info.item_id))
                {
                    Debug.LogError("PrototypeError: item not found! id = " + info.item_id);
                    return;
                }
                // ItemValue becomes the configured sale price, looked up by the saved item id
                // rather than by Id.
                ItemValue = PrototypeStorage.Instance.dict_item_config[info.item_id].sold_price;
            }

            /// <summary>
            /// Does nothing at this level; subclasses can override it.
            /// </summary>
            public virtual void Recycle()
            {
            }
        }
    }
}
