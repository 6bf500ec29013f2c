/*
 * Equipment adds several things to Item: a slot, a main attribute read from the equip config,
 * extra stats parsed from the storage argument string, and a power score. The score is cached
 * until the owner's level changes or the item is recycled. The Stats object is built lazily for
 * the class limit or, failing that, the owner's career, and Score temporarily layers the main
 * attribute onto it to weigh each attribute by the class's power ratios. EquipmentAttacher puts a
 * character's slot models onto its actor, either parented to a named bone or re-skinned onto the
 * actor's skeleton. It keeps per-slot lists of those pieces, trails and prefab names, so a
 * re-equip can skip an unchanged model and tear the old one down first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameSystem.ItemSystem
{
    public class Equipment : Item, IEquipment
    {

        /// <summary>
        /// Created on first read of MainAttribute and dropped again by Recycle.
        /// </summary>
        ActorAttribute _mainAttribute;

        public Equipment() : base()
        {
        }

        public Equipment(int id):base(id)
        {
        }

        /// <summary>
        /// The setter moves the level-change subscription from the previous owner to the new one,
        /// so only the current owner's level changes reset the score; reassigning the same owner
        /// does nothing, which keeps the handler from being added twice.
        /// </summary>
        public override Character Owner
        {
            get { return _owner; }
            set
            {
                if(_owner != value)
                {
                    if (_owner != null)
                    {
                        _owner.Level.OnEntityLevelChange -= OnOwnerLevleChangeCallback;
                    }
                    _owner = value;
                    if (_owner != null)
                    {
                        _owner.Level.OnEntityLevelChange += OnOwnerLevleChangeCallback;
                    }
                }
            }
        }

        EquipmentStats _stats;
        public EquipmentStats Stats
        {
            get
            {
                // Stats are built once and kept. The class comes from ClassLimit, otherwise from
                // the owner's character_info career, with an OwnerID of 0 standing for the local
                // player's UID; if no record exists the stats stay unconfigured. The Owner passed
                // in is the one at first access, and a later owner change does not rebuild them.
                if(_stats == null)
                {
                    _stats = new EquipmentStats(Owner);
                    if(ClassLimit != CharacterClassType.None)
                    {
                        _stats.ConfigurateStats((int)ClassLimit);
                    }
                    else
                    {
                        int ownerId = OwnerID;
                        if (ownerId == 0)
                        {
                            ownerId = PlayerManager.Instance.PlayerUID;
                        }
                        if (DataStorage.Instance.dict_character_info.ContainsKey(ownerId))
                        {
                            character_info info = DataStorage.Instance.dict_character_info[ownerId];
                            int career = info.career;
                            _stats.ConfigurateStats(career);
                        }
                    }
                }
                return _stats;
            }
        }

        void OnOwnerLevleChangeCallback(object sender, LevelChangeEventArgs e)
        {
            // Clearing the cache makes the next Score read recompute with the new character level.
            ResetScore();
        }

        public void ResetScore()
        {
            // Zero is the not-yet-computed marker that Score checks.
            _score = 0;
        }



        ActorStatType _statType;
        public ActorStatType StatType
        {
            get { return _statType; }
            set { _statType = value; }
        }

        EquipmentSlotType _slot;
        public EquipmentSlotType Slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        public ActorAttribute MainAttribute
        {
            get
            {
                if(_mainAttribute == null)
                {
                    _mainAttribute = new ActorAttribute();
                }
                return _mainAttribute;
            }
        }

        List<ActorStat> _attrStrings;
        public List<ActorStat> ExtraAttributeString
        {
            get
            {
                if(_attrStrings == null)
                {
                    _attrStrings = new List<ActorStat>();
                }
                // The list is filled only while it is empty, in the display order of
                // SortedDisplayStatTypes and keeping just the types present in Stats; if none are
                // present it stays empty and is rebuilt on every read.
                if (_attrStrings.Count == 0)
                {
                    Dictionary<ActorStatType, ActorStat> stats = Stats.StatsList;
                    foreach (ActorStatType statType in ActorStatTypeDatabase.Instance.SortedDisplayStatTypes)
                    {
                        if (stats.ContainsKey(statType))
                        {
                            _attrStrings.Add(stats[statType]);
                        }
                    }
                }
                return _attrStrings;
            }
        }

        int _score;
        public int Score
        {
            get
            {
                // Because zero marks an uncomputed score, an item whose real score rounds to 0 is
                // recomputed on every read.
                if(_score == 0)
                {
                    float score = 0;
                    int classType = (int)ClassLimit;
                    // A class limit with no character asset falls back to asset id 1, so the power
                    // ratios always come from some asset.
                    CharacterAsset characterAsset = CharacterDatabase.Instance.GetById(classType);
                    if(characterAsset == null)
                    {
                        characterAsset = CharacterDatabase.Instance.GetById(1);
                    }
                    // The stats are levelled to the owner, or to the local player when there is no
                    // owner, before any values are read.
                    if (Owner != null)
                    {
                        Stats.CharacterLevel = Owner.Stats.CharacterLevel;
                    }
                    else
                    {
                        if(PlayerManager.Instance != null && PlayerManager.Instance.player != null)
                        {
                            Stats.CharacterLevel = PlayerManager.Instance.player.Stats.CharacterLevel;
                        }
                    }
                    // The main attribute's modifiers are added only for this calculation and
                    // removed below, so afterwards Stats again holds just the extra attributes.
                    foreach (StatModifier mod in MainAttribute.StatMods)
                    {
                        Stats.AddModifier(MainAttribute.StatType, mod);
                    }
                    Stats.UpdateAllStatModifiers();
                    foreach (ActorStatType statType in Stats.Stats.Keys)
                    {
                        // Only stats that resolve to an ActorAttribute count toward the score.
                        ActorAttribute attribute = Stats.GetStat<ActorAttribute>(statType);
                        if (attribute != null)
                        {
                            AttributeAsset assetAttribute = characterAsset.StatAsset.GetAttribute(statType);
                            // Each attribute adds its value times the class's power ratio; for
                            // example attack 120 at ratio 0.5 plus defence 40 at ratio 1.25 sums
                            // to 60 + 50 = 110.
                            score += attribute.StatValue * assetAttribute.PowerRatio;
                        }
                    }

                    foreach (StatModifier mod in MainAttribute.StatMods)
                    {
                        Stats.RemoveModifier(MainAttribute.StatType, mod, false);
                    }
                    // Updating again after the removal restores the stat values that other readers
                    // of Stats see.
                    Stats.UpdateAllStatModifiers();
                    // For example a raw sum of 109.6 is cached as 110.
                    _score = Mathf.RoundToInt(score);
                }
                return _score;
            }
        }


        string _helperName;
        public string HelperName
        {
            get { return _helperName; }
            set { _helperName = value; }
        }

        public override void CopyFrom(Item item)
        {
            base.CopyFrom(item);
            // The cast throws for an item that is not Equipment; a null source casts to null and
            // the field copies below are skipped.
            Equipment source = (Equipment)item;
            if(source != null)
            {
                Slot = source.Slot;
                // Reading Stats on both sides builds either object first if needed, so the
                // target's stats are configured for its own class before the copy.
                Stats.CopyFrom(source.Stats);
                HelperName = source.HelperName;
                StatType = source.StatType;
            }
        }

        public override void InitWithAsset(ItemAsset asset)
        {
            // The slot is taken from the asset even when no equip config exists; the main
            // attribute is set up only when one does.
            base.InitWithAsset(asset);
            Slot = asset.Slot;
            if(!PrototypeStorage.Instance.dict_equip_config.ContainsKey(asset.Id))
            {
                return;
            }
            equip_config config = PrototypeStorage.Instance.dict_equip_config[asset.Id];
            StatType = (ActorStatType)config.attrib_type;
            MainAttribute.StatType = (ActorStatType)config.attrib_type;
            // The display and internal names of the main attribute come from the stat type
            // database entry for that type.
            ActorStatTypeAsset statTypeAsset = ActorStatTypeDatabase.Instance.GetById((int)MainAttribute.StatType);
            MainAttribute.DisplayName = statTypeAsset.DisplayName;
            MainAttribute.StatName = statTypeAsset.Name;
            StatModifier modifier = StatModifier.CreateInstance(StatModifierType.StatModifierBaseAdd, config.attrib);
            modifier.Source = StatModifierSource.Equipment;
            
			// A zero config value adds no modifier, leaving the main attribute with no StatMods
			// for Score to apply.
			if (modifier.Value != 0) {
				MainAttribute.AddModifier (modifier);
				MainAttribute.UpdateModifiers ();
			}
        }

        public void SetupAttribute(string args)
        {
            // The argument string is parsed into id and number pairs. Each positive number becomes
            // a base-add equipment modifier on the stat of that id, created in Stats if absent,
            // while zero or negative entries are ignored.
            List<id_and_num> attributes = DataParserHelper.getIdAndNumsFromString(args);
            foreach (id_and_num idNum in attributes)
            {
                if(idNum.num > 0)
                {
                    ActorStatType statType = (ActorStatType)idNum.id;
                    ActorAttribute stat = (ActorAttribute)Stats.CreateOrGetStat(statType);
                    StatModifier modifier = StatModifier.CreateInstance(StatModifierType.StatModifierBaseAdd, idNum.num);
                    modifier.Source = StatModifierSource.Equipment;
                    stat.AddModifier(modifier);
                    stat.UpdateModifiers();
                }
            }
        }

        public override void UpdateByStorageData(item_info info)
        {
            base.UpdateByStorageData(info);

            // The extra stats are applied before the config lookup, so they are present even when
            // the item has no equip config.
            SetupAttribute(info.item_arg);

            if (!PrototypeStorage.Instance.dict_equip_config.ContainsKey(info.item_id))
            {
                return;
            }
            equip_config config = PrototypeStorage.Instance.dict_equip_config[info.item_id];
            // The config's part and attrib_type then override the slot and stat type set earlier
            // from the asset.
            Slot = (EquipmentSlotType)config.part;
            StatType = (ActorStatType)config.attrib_type;
        }

        public override void Recycle()
        {
            // Dropping every cached piece lets a reused instance rebuild its stats, main
            // attribute, display list and score on next access.
            if(_stats != null)
            {
                _stats.Recycle();
                _stats = null;
            }
            _mainAttribute = null;
            _attrStrings = null;
            _score = 0;
            base.Recycle();
        }
    }

    /// <summary>
    /// Each attacher serves one character, ParentChara, and keys all its bookkeeping by slot type.
    /// </summary>
    public class EquipmentAttacher
    {
        Character _parentChara;
        public Character ParentChara
        {
            get { return _parentChara; }
            set { _parentChara = value; }
        }

        Dictionary<EquipmentSlotType, List<SkinnedMeshRenderer>> _attachedSkeletalMeshes;
        public Dictionary<EquipmentSlotType, List<SkinnedMeshRenderer>> AttachedSkeletalMeshes
        {
            get
            {
                if(_attachedSkeletalMeshes == null)
                {
                    _attachedSkeletalMeshes = new Dictionary<EquipmentSlotType, List<SkinnedMeshRenderer>>();
                }
                return _attachedSkeletalMeshes;
            }
        }

        Dictionary<EquipmentSlotType, List<GameObject>> _trails;
        public Dictionary<EquipmentSlotType, List<GameObject>> Trails
        {
            get
            {
                if (_trails == null)
                {
                    _trails = new Dictionary<EquipmentSlotType, List<GameObject>>();
                }
                return _trails;
            }
        }


        Dictionary<EquipmentSlotType, List<GameObject>> _attachedObject;
        public Dictionary<EquipmentSlotType, List<GameObject>> AttachedObject
        {
            get
            {
                if(_attachedObject == null)
                {
                    _attachedObject = new Dictionary<EquipmentSlotType, List<GameObject>>();
                }
                return _attachedObject;
            }
        }

        Dictionary<EquipmentSlotType, string> _attachedPrefabName;
        public Dictionary<EquipmentSlotType, string> AttachedPrefabName
        {
            get
            {
                if(_attachedPrefabName == null)
                {
                    _attachedPrefabName = new Dictionary<EquipmentSlotType, string>();
                }
                return _attachedPrefabName;
            }
        }

        public event EventHandler<EquipmentEventArgs> OnEquipModelChange;

        /// <summary>
        /// This and the Get methods below create an empty entry on first request, so later indexer
        /// reads and writes for that slot find the key.
        /// </summary>
        public List<GameObject> GetTrails(EquipmentSlotType slotType)
        {
            if (!Trails.ContainsKey(slotType))
            {
                Trails.Add(slotType, new List<GameObject>());
            }
            return Trails[slotType];
        }

        public List<SkinnedMeshRenderer> GetAttachedSkeletalMeshes(EquipmentSlotType slotType)
        {
            if (!AttachedSkeletalMeshes.ContainsKey(slotType))
            {
                AttachedSkeletalMeshes.Add(slotType, new List<SkinnedMeshRenderer>());
            }
            return AttachedSkeletalMeshes[slotType];
        }

        public List<GameObject> GetAttachedObject(EquipmentSlotType slotType)
        {
            if (!AttachedObject.ContainsKey(slotType))
            {
                AttachedObject.Add(slotType, new List<GameObject>());
            }
            return AttachedObject[slotType];
        }

        public string GetAttachedPrefabName(EquipmentSlotType slotType)
        {
            // An empty name means no model is recorded for the slot; Equip compares against it to
            // skip unchanged models.
            if (!AttachedPrefabName.ContainsKey(slotType))
            {
                AttachedPrefabName.Add(slotType, string.Empty);
            }
            return AttachedPrefabName[slotType];
        }

        public void UpdateEquipments()
        {
            // Slots numbered up to 8 are equipped only while the character shows its default
            // prefab, slots from 11 up are always equipped, and slots 9 and 10 never are through
            // this method; None is skipped.
            foreach (EquipmentSlotType slotType in Enum.GetValues(typeof(EquipmentSlotType)))
            {
                if (slotType == EquipmentSlotType.None)
                {
                    continue;
                }
                if (ParentChara.GetPrefabName() != string.Empty && ParentChara.GetPrefabName() == ParentChara.DefaultPrefabName
                    && (int)slotType <= 8)
                {
                    Equip(ParentChara.equipmentSlots.GetSlot(slotType));
                }
                else if ((int)slotType >= 11)
                {
                    Equip(ParentChara.equipmentSlots.GetSlot(slotType));
                }
            }
        }

        public void Equip(EquipmentSlot slot)
        {
            // Without an actor there is nothing to attach to, and the Shifting slot is never drawn
            // here.
            if (ParentChara.OwnerActor == null)
            {
                return;
            }

            if(slot.SlotType == EquipmentSlotType.Shifting)
            {
                return;
            }

            Dress relatedDress = null;
            // If any worn dress names this slot as the one it replaces, the slot is left alone so
            // the dress model stays in place.
            foreach (EquipmentSlotType slotType in Enum.GetValues(typeof(EquipmentSlotType)))
            {
                if (slotType == EquipmentSlotType.None)
                {
                    continue;
                }
                EquipmentSlot relatedSlot = ParentChara.equipmentSlots.GetSlot(slotType);
                relatedDress = relatedSlot.equipment as Dress;
                if (relatedDress != null && relatedDress.RelatedSlotType == slot.SlotType)
                {
                    return;
                }
            }

            Actor actor = ParentChara.OwnerActor;
            Equipment equipment = slot.equipment;
            relatedDress = equipment as Dress;
            // An empty slot uses its default model and name, while an equipped item with a
            // non-empty prefab name supplies its own prefab. In both cases an unchanged recorded
            // name ends the call before anything is destroyed. An item with an empty prefab name
            // keeps the default model and records an empty name.
            GameObject model = slot.DefaultModel;
            string modelName = slot.DefaultModelName;

            if (equipment != null)
            {
                modelName = equipment.PrefabName;
                if (modelName != string.Empty)
                {
                    if (GetAttachedPrefabName(slot.SlotType) == modelName)
                    {
                        return;
                    }
                    model = equipment.Prefab;
                }
            }
            else
            {
                if (GetAttachedPrefabName(slot.SlotType) == modelName)
                {
                    return;
                }
            }

            // A null model leaves the pieces already attached to the slot untouched.
            if (model != null)
            {
                GameObject go = GameObject.Instantiate(model);
                go.transform.SetLayer(actor.gameObject.layer);
                bool isStatic = false;
                string helperName = string.Empty;
                // Weapons always hang statically from the Weapon_R bone. Other slots are static
                // only for an Attachment dress, at the dress's HelperName, and are otherwise
                // skinned onto the skeleton.
                switch (slot.SlotType)
                {
                    case EquipmentSlotType.Weapon:
                        {
                            helperName = "Weapon_R";
                            isStatic = true;
                            break;
                        }
                    default:
                        {
                            if (relatedDress != null)
                            {
                                helperName = relatedDress.HelperName;
                                isStatic = relatedDress.dressType == DressType.Attachment;
                            }
                            break;
                        }
                }
                if (isStatic)
                {
                    // Before attaching, the replaced slot's static objects are destroyed and its
                    // recorded name cleared, then this slot's static objects and skinned meshes
                    // are destroyed.
                    EquipmentSlotType relatedSlotType = EquipmentSlotType.None;
                    if (relatedDress != null)
                    {
                        relatedSlotType = relatedDress.RelatedSlotType;
                        List<GameObject> meshes = GetAttachedObject(relatedSlotType);
                        for (int i = 0; i < meshes.Count; i++)
                        {
                            UnityEngine.GameObject.Destroy(meshes[i]);
                        }
                        AttachedPrefabName[relatedSlotType] = string.Empty;
                    }
                    List<GameObject> attachedObjects = GetAttachedObject(slot.SlotType);
                    for (int i = 0; i < attachedObjects.Count; i++)
                    {
                        UnityEngine.GameObject.Destroy(attachedObjects[i]);
                    }
                    List<SkinnedMeshRenderer> skinnedMeshes = GetAttachedSkeletalMeshes(slot.SlotType);
                    for (int i = 0; i < skinnedMeshes.Count; i++)
                    {
                        UnityEngine.GameObject.Destroy(skinnedMeshes[i].gameObject);
                    }
                    skinnedMeshes.Clear();
                    // The bind point is found by name under the animator; if it is missing,
                    // AttachStaticMesh returns without parenting or recording the new object.
                    Transform meshParent = GameObjectHelper.FindChildByName(actor.ActorAnimator.transform, helperName);
                    AttachStaticMesh(slot.SlotType, meshParent, go);

                    //处理拖尾特效
                    List<GameObject> trails = GetTrails(slot.SlotType);
                    // The trail list is rebuilt from whatever XWeaponTrail the new model carries.
                    trails.Clear();
                    Xft.XWeaponTrail trail = go.GetComponentInChildren<Xft.XWeaponTrail>();
                    if (trail != null)
                    {
                        trails.Add(trail.gameObject);
                    }
                    // When this slot, or the slot a dress replaces, is the weapon, assassins get a
                    // second instance of the same model on the Weapon_L bone, and its trail is
                    // added too.
                    if (ParentChara.ClassType == CharacterClassType.Assassin)
                    {
                        if (slot.SlotType == EquipmentSlotType.Weapon || relatedSlotType == EquipmentSlotType.Weapon)
                        {
                            meshParent = GameObjectHelper.FindChildByName(actor.ActorAnimator.transform, "Weapon_L");
                            go = GameObject.Instantiate(model);
                            trail = go.GetComponentInChildren<Xft.XWeaponTrail>();
                            if (trail != null)
                            {
                                trails.Add(trail.gameObject);
                            }
                            AttachStaticMesh(slot.SlotType, meshParent, go);
                        }
                    }
                    // The name is recorded only after attaching, so the next Equip with the same
                    // model returns early.
                    AttachedPrefabName[slot.SlotType] = modelName;
                    TriggerModelChangeEvent(equipment);
                }
                else
                {
                    List<SkinnedMeshRenderer> attachedMeshes;
                    // In the skinned branch the replaced slot's skinned meshes are destroyed and
                    // its name cleared. Then this slot's static objects, trails and old skinned
                    // meshes are removed before the new renderers are moved onto the actor's
                    // skeleton.
                    if (relatedDress != null)
                    {
                        attachedMeshes = GetAttachedSkeletalMeshes(relatedDress.RelatedSlotType);
                        if (attachedMeshes.Count > 0)
                        {
                            for (int i = 0; i < attachedMeshes.Count; i++)
                            {
                                UnityEngine.GameObject.Destroy(attachedMeshes[i].gameObject);
                            }
                            attachedMeshes.Clear();
                        }
                        // The indexers here find their keys because the Get calls above have
                        // created the entries.
                        AttachedSkeletalMeshes[relatedDress.RelatedSlotType].Clear();
                        AttachedPrefabName[relatedDress.RelatedSlotType] = string.Empty;
                    }
                    List<GameObject> staticObjects = GetAttachedObject(slot.SlotType);
                    for (int i = 0; i < staticObjects.Count; i++)
                    {
                        UnityEngine.GameObject.Destroy(staticObjects[i]);
                    }
                    staticObjects.Clear();
                    GetTrails(slot.SlotType).Clear();
                    attachedMeshes = GetAttachedSkeletalMeshes(slot.SlotType);
                    if (attachedMeshes.Count > 0)
                    {
                        for (int i = 0; i < attachedMeshes.Count; i++)
                        {
                            UnityEngine.GameObject.Destroy(attachedMeshes[i].gameObject);
                        }
                        attachedMeshes.Clear();
                    }
                    AttachSkeletalMesh(slot.SlotType, actor.ActorAnimator.gameObject, go);
                    AttachedPrefabName[slot.SlotType] = modelName;

                    TriggerModelChangeEvent(equipment);
                }
            }
        }

        private void TriggerModelChangeEvent(Equipment equipment)
        {
            if(OnEquipModelChange != null)
            {
                // Listeners receive the equipment, which is null when the slot fell back to its
                // default model.
                OnEquipModelChange.Invoke(this, new EquipmentEventArgs(equipment));
            }
        }

        public void ActiveTrails(EquipmentSlotType slotType)
        {
            // Each trail object in the Weapon slot's list that has an XWeaponTrail is
            // re-initialised.
            List<GameObject> trails = GetTrails(EquipmentSlotType.Weapon);
            foreach (GameObject trail in trails)
            {
                Xft.XWeaponTrail weaponTrail = trail.GetComponent<Xft.XWeaponTrail>();
                if (weaponTrail != null)
                {
                    weaponTrail.Init();
                }
            }
        }

        public void RemoveTrials(EquipmentSlotType slotType)
        {
            // Only the Weapon slot's list is emptied; the trail objects are not destroyed here.
            List<GameObject> trails = GetTrails(EquipmentSlotType.Weapon);
            trails.Clear();
        }

        void AttachStaticMesh(EquipmentSlotType slotType, Transform parent, GameObject obj)
        {
            // The slot's AttachedObject entry must already exist, which Equip ensures by calling
            // GetAttachedObject first; a null parent ends the call before that entry is touched.
            if (parent == null)
            {
                return;
            }
            obj.transform.SetParent(parent);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localRotation = Quaternion.identity;
            // The object copies the parent's local scale and layer so it matches the bone it hangs
            // from.
            obj.transform.localScale = parent.localScale;
            obj.transform.SetLayer(parent.gameObject.layer);
            AttachedObject[slotType].Add(obj);
        }

        void AttachSkeletalMesh(EquipmentSlotType slotType, GameObject root, GameObject bonedObj)
        {
            // Each skinned renderer found in the instantiated model is moved onto the actor, given
            // its own material copy and recorded for the slot, after which the emptied model root
            // is destroyed.
            SkinnedMeshRenderer[] renderers = bonedObj.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
            AttachedSkeletalMeshes[slotType].Clear();
            foreach (SkinnedMeshRenderer renderer in renderers)
            {
                ProcessBonedObject(root, renderer);
                Material clonedMaterial = Material.Instantiate(renderer.material);
                renderer.material = clonedMaterial;
                AttachedSkeletalMeshes[slotType].Add(renderer);

            }
            // Only the renderers survive, since they were reparented under root before this.
            GameObject.Destroy(bonedObj);
        }

        void ProcessBonedObject(GameObject root, SkinnedMeshRenderer renderer)
        {
            // The renderer's root bone and bone list are replaced with the transforms of the same
            // names found under root, so the mesh deforms with the actor's skeleton.
            Transform rootBone = GameObjectHelper.FindChildByName(root.transform, renderer.rootBone.name);
            renderer.transform.SetParent(root.transform);
            Transform[] bones = new Transform[renderer.bones.Length];
            for (int i = 0; i < renderer.bones.Length; i++)
            {
                bones[i] = GameObjectHelper.FindChildByName(root.transform, renderer.bones[i].name);
            }
            renderer.bones = bones;
            renderer.rootBone = rootBone;
        }

        public void Release()
        {
            // Material copies whose names contain Instance are destroyed immediately; the tracked
            // GameObjects themselves are not destroyed here, only forgotten when the dictionaries
            // are cleared.
            foreach (List<SkinnedMeshRenderer> renderers in AttachedSkeletalMeshes.Values)
            {
                foreach (SkinnedMeshRenderer renderer in renderers)
                {
                    if (renderer.material.name.Contains("Instance"))
                    {
                        GameObject.DestroyImmediate(renderer.material);
                    }
                }
            }
            AttachedSkeletalMeshes.Clear();
            AttachedObject.Clear();
            AttachedPrefabName.Clear();
            Trails.Clear();
        }
    }
}
