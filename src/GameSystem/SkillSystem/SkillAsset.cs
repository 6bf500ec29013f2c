/*
 * Holds one skill's definition in two forms: serialized asset lists that Unity saves, and matching
 * non-serialized runtime object lists built from them. The lists cover behaviours, conditions,
 * AIs, level scalers, parameters and timing nodes. OnBeforeSerialize rebuilds every asset list
 * from the runtime objects, and OnAfterDeserialize calls InitAssets to rebuild the runtime objects
 * from the assets, so edits to runtime objects persist only through the next serialization.
 * CopyFrom and CopyLevelFrom deep-copy asset lists from another skill and then rebuild runtime
 * state, while the UpdateByPrototype overloads overwrite fields and runtime objects from config
 * rows. CreateComponentID and CreateTimingID hand out ids above those already in use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameSystem.SkillSystem
{
    [Serializable]
    public class SkillAsset : BaseDatabaseAsset, ISerializationCallbackReceiver
    {
        [SerializeField]
        SkillBaseType _skillBaseType = SkillBaseType.Normal;
        public SkillBaseType BaseType { get { return _skillBaseType; } set { _skillBaseType = value; } }

        [SerializeField]
        string _description;
        public string Description { get { return _description; } set { _description = value; } }

        [SerializeField]
        Sprite _icon;
        public Sprite Icon { get { return _icon; } set { _icon = value; } }

        [SerializeField]
        string _iconName;
        public string IconName { get { return _iconName; } set { _iconName = value; } }

        [SerializeField]
        float _coolDown;
        public float CoolDown { get { return _coolDown; } set { _coolDown = value; } }

        [SerializeField]
        SkillAlignment _skillAlignment;
        public SkillAlignment SkillAlignment { get { return _skillAlignment; } set { _skillAlignment = value; } }

        [SerializeField]
        float _castRange;
        public float CastRange { get { return _castRange; } set { _castRange = value; } }

        [SerializeField]
        SkillTargetType _castTargetType;
        public SkillTargetType CastTargetType { get { return _castTargetType; } set { _castTargetType = value; } }

        [SerializeField]
        SkillType _skillType;
        public SkillType SkillType { get { return _skillType; } set { _skillType = value; } }

        [SerializeField]
        int _relatedSkillId;
        public int RelatedSkillId { get { return _relatedSkillId; } set { _relatedSkillId = value; } }

        [SerializeField]
        bool _lock;
        public bool Lock { get { return _lock; } set { _lock = value; } }

        [SerializeField]
        int _performCount;
        public int PerformCount { get { return _performCount; } set { _performCount = value; } }

        /// <summary>
        /// Last id issued by CreateTimingID; it is not serialized, so after a reload it restarts at
        /// zero and CreateTimingID recovers by scanning the existing timing nodes.
        /// </summary>
        [NonSerialized]
        int _timingId;
        public int TimingId { get { return _timingId; } set { _timingId = value; } }


        /// <summary>
        /// Each list property creates its list on first access, so callers never get null even when
        /// Unity left the field unset.
        /// </summary>
        [SerializeField]
        List<SkillBehaviourAsset> _behaviourAssets;
        public List<SkillBehaviourAsset> BehaviourAssets
        {
            get
            {
                if (_behaviourAssets == null)
                    _behaviourAssets = new List<SkillBehaviourAsset>();
                return _behaviourAssets;
            }
        }

        /// <summary>
        /// Runtime behaviour tree holding top-level behaviours only, with children kept in each
        /// parent's SubBehaviours; InitAssets fills it and OnBeforeSerialize reads it back.
        /// </summary>
        [NonSerialized]
        List<SkillBehaviour> _behaviours;
        public List<SkillBehaviour> Behaviours
        {
            get
            {
                if (_behaviours == null)
                    _behaviours = new List<SkillBehaviour>();
                return _behaviours;
            }
        }


        [NonSerialized]
        List<SkillCondition> _conditions;
        public List<SkillCondition> Conditions
        {
            get
            {
                if (_conditions == null)
                    _conditions = new List<SkillCondition>();
                return _conditions;
            }
        }

        [SerializeField]
        List<SkillAIAsset> _aiAssets;
        public List<SkillAIAsset> AIAssets
        {
            get
            {
                if (_aiAssets == null)
                    _aiAssets = new List<SkillAIAsset>();
                return _aiAssets;
            }
        }

        [SerializeField]
        List<SkillLevelScalerAsset> _levelScalerAssets;
        public List<SkillLevelScalerAsset> LevelUpAssets
        {
            get
            {
                if (_levelScalerAssets == null)
                    _levelScalerAssets = new List<SkillLevelScalerAsset>();
                return _levelScalerAssets;
            }
        }

        [SerializeField]
        List<SkillConditionAsset> _conditionAssets;
        public List<SkillConditionAsset> ConditionAssets
        {
            get
            {
                if (_conditionAssets == null)
                    _conditionAssets = new List<SkillConditionAsset>();
                return _conditionAssets;
            }
        }

        [NonSerialized]
        List<SkillAI> _ais;
        public List<SkillAI> AIs
        {
            get
            {
                if (_ais == null)
                    _ais = new List<SkillAI>();
                return _ais;
            }
        }

        [NonSerialized]
        List<SkillLevelScaler> _levelScalers;
        public List<SkillLevelScaler> LevelScalers
        {
            get
            {
                if (_levelScalers == null)
                    _levelScalers = new List<SkillLevelScaler>();
                return _levelScalers;
            }
        }

        [NonSerialized]
        List<SkillParameter> _parameters;
        public List<SkillParameter> Parameters
        {
            get
            {
                if (_parameters == null)
                    _parameters = new List<SkillParameter>();
                return _parameters;
            }
        }

        [SerializeField]
        List<SkillParameterAsset> _paramAssets;
        public List<SkillParameterAsset> ParameterAssets
        {
            get
            {
                if (_paramAssets == null)
                    _paramAssets = new List<SkillParameterAsset>();
                return _paramAssets;
            }
        }

        [SerializeField]
        List<TimingNodeAsset> _timingAssets;
        public List<TimingNodeAsset> TimingNodeAssets
        {
            get
            {
                if (_timingAssets == null)
                    _timingAssets = new List<TimingNodeAsset>();
                return _timingAssets;
            }
        }

        [NonSerialized]
        List<TimingNode> _timingNodes;
        public List<TimingNode> TimingNodes
        {
            get
            {
                if (_timingNodes == null)
                    _timingNodes = new List<TimingNode>();
                return _timingNodes;
            }
        }

        /// <summary>
        /// Like _timingId, this resets on reload; CreateComponentID rescans Behaviours to stay
        /// above the existing ids.
        /// </summary>
        [NonSerialized]
        int _skillComponentId = 0;
        public int SkillComponentId
        {
            get { return _skillComponentId; }
            set { _skillComponentId = value; }
        }

        public void AddConditionAsset(SkillConditionAsset condition)
        {
            ConditionAssets.Add(condition);
        }
        public void RemoveConditionAsset(SkillConditionAsset condition)
        {
            ConditionAssets.Remove(condition);
        }
        public void AddCondition(SkillCondition condition)
        {
            Conditions.Add(condition);
        }
        public void RemoveCondition(SkillCondition condition)
        {
            Conditions.Remove(condition);
        }


        /// <summary>
        /// A behaviour with ParentId 0 goes straight into Behaviours. Any other behaviour is
        /// appended to the SubBehaviours of every top-level behaviour whose Id matches, and is not
        /// stored anywhere if none matches. Only top-level entries are searched, so a parent must
        /// be added before its children.
        /// </summary>
        public void AddBehaviour(SkillBehaviour beh)
        {
            if (beh.ParentId == 0)
            {
                Behaviours.Add(beh);
            }
            else
            {
                foreach (SkillBehaviour list_Behaviours in Behaviours)
                {
                    if (list_Behaviours.Id == beh.ParentId)
                        list_Behaviours.SubBehaviours.Add(beh);
                }
            }
            
        }

        /// <summary>
        /// Removes from the top-level list only; a sub-behaviour is not found here.
        /// </summary>
        public void RemoveBehaviour(SkillBehaviour beh)
        {
            Behaviours.Remove(beh);
        }

        public void AddParameter(SkillParameter p)
        {
            Parameters.Add(p);
        }
        public void RemoveParameter(SkillParameter p)
        {
            Parameters.Remove(p);
        }
        public void AddAI(SkillAI ai)
        {
            AIs.Add(ai);
        }
        public void RemoveAI(SkillAI ai)
        {
            AIs.Remove(ai);
        }

        public void AddLevelup(SkillLevelScaler levelup)
        {
            LevelScalers.Add(levelup);
        }
        public void RemoveLevelup(SkillLevelScaler levelup)
        {
            LevelScalers.Remove(levelup);
        }


        /// <summary>
        /// Unity calls this before saving. Each asset list is cleared and rebuilt from the runtime
        /// objects, with each new asset owned by this skill, so an asset entry with no runtime
        /// counterpart is not saved.
        /// </summary>
        public void OnBeforeSerialize()
        {
            ConditionAssets.Clear();
            foreach (SkillCondition condition in Conditions)
            {
                AddConditionAsset(condition.MakeAsset(new SkillConditionAsset(this)));
            }

            BehaviourAssets.Clear();
            foreach (SkillBehaviour beh in Behaviours)
            {
                BehaviourAssets.Add(beh.MakeAsset(new SkillBehaviourAsset(this)));
            }

            AIAssets.Clear();
            foreach (SkillAI p in AIs)
            {
                AIAssets.Add(p.MakeAsset(new SkillAIAsset(this)));
            }

            LevelUpAssets.Clear();
            foreach (SkillLevelScaler levelup in LevelScalers)
            {
                LevelUpAssets.Add(levelup.MakeAsset(new SkillLevelScalerAsset(this)));
            }

            ParameterAssets.Clear();
            foreach (SkillParameter param in Parameters)
            {
                ParameterAssets.Add(param.MakeAsset(new SkillParameterAsset(this)));
            }

            // Unlike the other kinds, timing node assets are built without an owner and are filled
            // in place by MakeAsset.
            TimingNodeAssets.Clear();
            foreach (TimingNode node in TimingNodes)
            {
                TimingNodeAsset nodeAsset = new TimingNodeAsset();
                node.MakeAsset(nodeAsset);
                TimingNodeAssets.Add(nodeAsset);
            }
        }
        /// <summary>
        /// Unity calls this after the serialized fields are loaded, and the runtime lists are
        /// rebuilt from them.
        /// </summary>
        public void OnAfterDeserialize()
        {
            InitAssets();
        }

        /// <summary>
        /// Linear search of the top-level behaviours only; returns null when no id matches, which
        /// includes the ids of sub-behaviours.
        /// </summary>
        public SkillBehaviour GetBehaviourById(int id)
        {
            for (int i = 0; i < Behaviours.Count; i++)
            {
                if (Behaviours[i].Id == id)
                    return Behaviours[i];
            }
            return null;

        }

        /// <summary>
        /// Builds the behaviour tree from a flat list and empties that list as it goes. The cursor
        /// k looks for the first entry that can be placed: either a root, or a child whose parent
        /// is already a top-level behaviour. After each placement, k returns to 0. Example: for
        /// [child of 5, root 5], the child is skipped (k=1), the root is placed (k=0), and then the
        /// child finds its parent.
        /// </summary>
        private void AddSkillBehaviours(List<SkillBehaviour> comps)
        {
            int k = 0;
            while(comps.Count > 0)
            {
                SkillBehaviour Comp = comps[k];
                if (Comp.ParentId <= 0)
                {
                    AddBehaviour(Comp);
                    comps.Remove(Comp);
                    k = 0;
                }
                else
                {
                    SkillBehaviour parent = GetBehaviourById(Comp.ParentId);
                    if (parent != null)
                    {
                        parent.SubBehaviours.Add(Comp);
                        comps.Remove(Comp);
                        k = 0;
                    }
                    else
                    {
                        k++;
                        // k reaching the list length means every remaining entry waits for a
                        // parent that is not placed. The error is logged and those entries are
                        // left out of the tree; the 1000 cap also bounds the scan.
                        if (k >= comps.Count || k > 1000)
                        {
                            Debug.LogError("Skill Behaviour Infinite loop!!");
                            break;
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Discards the existing runtime objects and recreates each kind from its asset list.
        /// Behaviours are first collected in a temporary list so AddSkillBehaviours can attach
        /// children whatever their order in the assets. AIs, level scalers, parameters and timing
        /// nodes whose factory returns null are skipped, so those runtime lists can be shorter than
        /// their asset lists.
        /// </summary>
        public void InitAssets()
        {
            Behaviours.Clear();
            List<SkillBehaviour> behaviours = new List<SkillBehaviour>();
            foreach (SkillBehaviourAsset behAsset in BehaviourAssets)
            {
                SkillBehaviour beh = SkillBehaviour.CreateInstance(behAsset);
                beh.InitWithAsset(behAsset);
                behaviours.Add(beh);
            }
            AddSkillBehaviours(behaviours);

            Conditions.Clear();
            foreach (SkillConditionAsset conditionAsset in ConditionAssets)
            {
                SkillCondition condition = SkillCondition.CreateInstance(conditionAsset);
                condition.InitWithAsset(conditionAsset);
                AddCondition(condition);
            }


            AIs.Clear();
            foreach (SkillAIAsset aiAsset in AIAssets)
            {
                SkillAI ai = SkillAI.CreateInstance(aiAsset.AIType);
                if (ai != null)
                {
                    ai.InitWithAsset(aiAsset);
                    AddAI(ai);
                }
            }

            LevelScalers.Clear();
            foreach (SkillLevelScalerAsset levelAsset in LevelUpAssets)
            {
                SkillLevelScaler levelup = SkillLevelScaler.CreateInstance(levelAsset.Type);
                if (levelup != null)
                {
                    levelup.InitWithAsset(levelAsset);
                    AddLevelup(levelup);
                }
            }

            Parameters.Clear();
            foreach (SkillParameterAsset asset in ParameterAssets)
            {
                SkillParameter p = SkillParameter.CreateInstance(asset);
                if (p != null)
                {
                    AddParameter(p);
                }
            }

            TimingNodes.Clear();
            foreach (TimingNodeAsset node in TimingNodeAssets)
            {
                TimingNode tnode = TimingNode.CreateInstance(node);
                if (tnode != null)
                {
                    TimingNodes.Add(tnode);
                }
            }
        }

        /// <summary>
        /// Deep-copies another SkillAsset. Scalar fields are copied, and each asset list is rebuilt
        /// from fresh copies owned by this skill instead of sharing the source's entries;
        /// InitAssets then regenerates the runtime objects. RelatedSkillId and Lock are not among
        /// the copied fields. The cast throws if the argument is not a SkillAsset.
        /// </summary>
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            SkillAsset skillAsset = (SkillAsset)asset;

            BaseType = skillAsset.BaseType;
            Description = skillAsset.Description;
            Icon = skillAsset.Icon;
            IconName = skillAsset.IconName;
            this.CoolDown = skillAsset.CoolDown;
            this.SkillAlignment = skillAsset.SkillAlignment;
            this.SkillType = skillAsset.SkillType;
            this.PerformCount = skillAsset.PerformCount;
            this.CastRange = skillAsset.CastRange;
            this.CastTargetType = skillAsset.CastTargetType;
            BehaviourAssets.Clear();            
            foreach (SkillBehaviourAsset comp in skillAsset.BehaviourAssets)
            {
                SkillBehaviourAsset newComp = new SkillBehaviourAsset(this);
                newComp.CopyFrom(comp);
                BehaviourAssets.Add(newComp);
            }
            ConditionAssets.Clear();
            foreach (SkillConditionAsset condition in skillAsset.ConditionAssets)
            {
                SkillConditionAsset newCondition = new SkillConditionAsset(this);
                newCondition.CopyFrom(condition);
                ConditionAssets.Add(newCondition);
            }
            AIAssets.Clear();
            foreach (SkillAIAsset aiItem in skillAsset.AIAssets)
            {
                SkillAIAsset newAi = new SkillAIAsset(this);
                newAi.CopyFrom(aiItem);
                AIAssets.Add(newAi);
            }
            LevelUpAssets.Clear();
            foreach (SkillLevelScalerAsset levelupItem in skillAsset.LevelUpAssets)
            {
                SkillLevelScalerAsset levelup = new SkillLevelScalerAsset(this);
                levelup.CopyFrom(levelupItem);
                LevelUpAssets.Add(levelup);
            }
            ParameterAssets.Clear();
            foreach (SkillParameterAsset p in skillAsset.ParameterAssets)
            {
                SkillParameterAsset newp = new SkillParameterAsset(this);
                newp.CopyFrom(p);
                ParameterAssets.Add(newp);
            }
            TimingNodeAssets.Clear();
            foreach (TimingNodeAsset nodeAsset in skillAsset.TimingNodeAssets)
            {
                TimingNodeAsset newNodeAsset = new TimingNodeAsset();
                newNodeAsset.CopyFrom(nodeAsset);
                TimingNodeAssets.Add(newNodeAsset);
            }

            InitAssets();
        }
        /// <summary>
        /// Replaces only the level scaler assets with copies of the source's. Runtime objects are
        /// rebuilt only when at least one scaler was copied; with an empty source, the asset list
        /// ends empty while LevelScalers keep their earlier contents.
        /// </summary>
        public void CopyLevelFrom(BaseDatabaseAsset asset)
        {
            bool copied = false;
            SkillAsset skillAsset = (SkillAsset)asset;
            LevelUpAssets.Clear();
            foreach (SkillLevelScalerAsset levelupItem in skillAsset.LevelUpAssets)
            {
                SkillLevelScalerAsset levelup = new SkillLevelScalerAsset(this);
                levelup.CopyFrom(levelupItem);
                LevelUpAssets.Add(levelup);
                copied = true;
            }
            if (copied)
                InitAssets();
           
        }

        /// <summary>
        /// Sets the identity and display fields from a skill config row; the runtime lists are left
        /// as they are.
        /// </summary>
        public void UpdateByPrototype(skill_config config)
        {
            Id = config.id;
            Name = config.name;
            IconName = config.icon;
            Description = config.descripition;
        }
        /// <summary>
        /// Same as the skill overload, and it also marks the asset as a rune linked to the skill id
        /// given in the row.
        /// </summary>
        public void UpdateByPrototype(rune_config config)
        {
            Id = config.id;
            Name = config.name;
            BaseType = SkillBaseType.Rune;
            RelatedSkillId = config.skillid;
            IconName = config.icon;
            Description = config.descripition;
        }
        /// <summary>
        /// Rows with a level above 0 are passed to every level scaler, while level 0 or below
        /// applies base values to this skill's runtime objects. A value of 0 or less leaves the
        /// existing setting unchanged. The edits go to runtime objects, so they reach the asset
        /// lists only at the next OnBeforeSerialize.
        /// </summary>
        public void UpdateByPrototype(skill_parameter_config config)
        {
            if (config.level > 0)
            {
                foreach (SkillLevelScaler levelScaler in LevelScalers)
                {
                    SkillLevelScalerData levelData = levelScaler as SkillLevelScalerData;
                    if (levelScaler != null)
                    {
                        levelScaler.UpdateByPrototype(config);
                    }
                }
            }
            else
            {
                if (config.cd > 0)
                {
                    CoolDown = config.cd;
                }

                // Cast range goes to the first range condition only; the break stops after it.
                foreach (SkillCondition condition in Conditions)
                {
                    if (config.cast_range > 0)
                    {
                        SkillConditionRange conditionRange = condition as SkillConditionRange;
                        if (conditionRange != null)
                        {
                            conditionRange.Range = config.cast_range;
                            break;
                        }
                    }
                }

                // The buff id goes to the first AddBuffBehaviour only, and continue then skips the
                // remaining checks for that behaviour. Check angle, check radius, damage and sing
                // time apply to every matching behaviour.
                bool buffApplied = false;
                foreach (SkillBehaviour behaviour in Behaviours)
                {
                    if (config.buff > 0 && !buffApplied)
                    {
                        AddBuffBehaviour buffBehaviour = behaviour as AddBuffBehaviour;
                        if (buffBehaviour != null)
                        {
                            buffBehaviour.BuffId = config.buff;
                            buffApplied = true;
                            continue;
                        }
                    }
                    SingleTargetAndSplashCheck checkBehaviour = behaviour as SingleTargetAndSplashCheck;
                    if (checkBehaviour != null)
                    {
                        if (config.check_angle > 0)
                        {
                            checkBehaviour.CheckAngle = config.check_angle;
                        }

                        if (config.check_range > 0)
                        {
                            checkBehaviour.CheckRadius = config.check_range;
                        }
                    }

                    DamageMainAndSplash damageBehaviour = behaviour as DamageMainAndSplash;
                    if (damageBehaviour != null)
                    {
                        if (config.damage_type > 0)
                        {
                            // The config integer is cast directly to the enum, so its values must
                            // line up with SkillDamageType's.
                            damageBehaviour.skillDamage.DamageType = (SkillDamageType)config.damage_type;
                        }

                        if (config.mod_value != string.Empty)
                        {
                            damageBehaviour.skillDamage.LinkValue = config.link_value;
                        }
                    }

                    if (config.sing_time > 0)
                    {
                        PlayAnimBehaviour animBehaviour = behaviour as PlayAnimBehaviour;
                        if (animBehaviour != null && animBehaviour.AnimType == SkillAnimationType.Sing)
                        {
                            animBehaviour.AnimLength = config.sing_time;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the length of the first sing animation only, and only when cast_time is positive.
        /// </summary>
        public void UpdateByPrototype(pet_battle_skill_config config)
        {
            if (config.cast_time > 0)
            {
                foreach (SkillBehaviour behaviour in Behaviours)
                {
                    PlayAnimBehaviour animBehaviour = behaviour as PlayAnimBehaviour;
                    if (animBehaviour != null && animBehaviour.AnimType == SkillAnimationType.Sing)
                    {
                        animBehaviour.AnimLength = config.cast_time;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns an id above every top-level behaviour id. Example: with the counter at 0 and
        /// behaviour ids 3 and 7, the counter becomes 1, then 4 after id 3, then 8 after id 7, and
        /// 8 is kept for the next call. Sub-behaviour ids are not scanned.
        /// </summary>
        public int CreateComponentID()
        {
            SkillComponentId += 1;
            foreach (SkillBehaviour behaviour in Behaviours)
            {
                if (behaviour.Id >= SkillComponentId)
                {
                    SkillComponentId = behaviour.Id + 1;
                }
            }
            return SkillComponentId;
        }

        /// <summary>
        /// Timing ids start above 1000. Example: a counter of 0 is raised to 1000 and then
        /// incremented to 1001; if a node already has id 1001, the result is 1002.
        /// </summary>
        public int CreateTimingID()
        {
            if (TimingId < 1000)
                TimingId = 1000;

            TimingId += 1;
            foreach (TimingNode node in TimingNodes)
            {
                if (node.Id >= TimingId)
                {
                    TimingId = node.Id + 1;
                }
            }
            return TimingId;
        }
    }
}
