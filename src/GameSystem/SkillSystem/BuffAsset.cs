/*
 * Holds the editable definition of one buff in two forms. The first is the serialized asset lists
 * that Unity stores. The second is the runtime component lists (behaviours, conditions, level
 * scalers, parameters and timing nodes) built from them. OnAfterDeserialize rebuilds the runtime
 * lists through InitBuffAsset, and OnBeforeSerialize writes them back into the asset lists, so the
 * runtime lists are the copy that edits go through. CopyFrom deep-copies another buff's asset
 * lists and rebuilds. The two UpdateByPrototype overloads overwrite fields and components from
 * configuration rows. CreateComponentID and CreateTimingID hand out ids above every id already
 * present.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    [Serializable]
    public class BuffAsset : BaseDatabaseAsset, ISerializationCallbackReceiver
    {
        [SerializeField]
        private Sprite _icon;
        /// <summary>
        /// A name taken from the config icon column; it is kept apart from the Sprite reference and
        /// is not derived from it.
        /// </summary>
        [SerializeField]
        private string _iconName;

        [SerializeField]
        private string _description;

        [SerializeField]
        private float _duration;

        [SerializeField]
        private bool _unique;

        /// <summary>
        /// UpdateByPrototype overwrites this only with positive config values, so a zero in the
        /// config keeps whatever was stored before.
        /// </summary>
        [SerializeField]
        private int _stackMax;

        [SerializeField]
        private BuffType _buffType;

        [SerializeField]
        private BuffSourceType _buffSourceType;

        /// <summary>
        /// Serialized form of Behaviours. It is cleared and regenerated from the runtime list on
        /// every OnBeforeSerialize, so entries changed here directly are lost unless InitBuffAsset
        /// runs before the next save.
        /// </summary>
        [SerializeField]
        private List<BuffBehaviourAsset> _behaviourAssets;

        [SerializeField]
        private List<SkillLevelScalerAsset> _levelScalerAssets;

        [SerializeField]
        private List<BuffConditionAsset> _conditionAssets;

        [SerializeField]
        private List<BuffParameterAsset> _parameterAssets;

        [SerializeField]
        private List<TimingNodeAsset> _timingAssets;

        /// <summary>
        /// Runtime lists are marked NonSerialized, so Unity persists only the asset lists; these
        /// are rebuilt from them after every load.
        /// </summary>
        [NonSerialized]
        private List<BuffBehaviour> _behaviours;

        [NonSerialized]
        private List<SkillLevelScaler> _levelScalers;

        [NonSerialized]
        private List<BuffCondition> _conditions;

        [NonSerialized]
        private List<BuffParameter> _parameters;

        [NonSerialized]
        private List<TimingNode> _timingNodes;

        /// <summary>
        /// High-water mark for CreateComponentID. It is not serialized, so it is 0 after each load
        /// and is pushed up again by scanning the existing behaviour ids.
        /// </summary>
        [NonSerialized]
        private int _buffComponentId = 0;
        /// <summary>
        /// High-water mark for CreateTimingID; not serialized, and CreateTimingID lifts it to at
        /// least 1000 before use.
        /// </summary>
        [NonSerialized]
        private int _timingId = 0;
        /// <summary>
        /// Filled from the config buff_display column by UpdateByPrototype.
        /// </summary>
        [SerializeField]
        private int _DisplayType;
        public BuffAsset()
        {

        }

        public Sprite Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
            }
        }

        public string IconName
        {
            set 
            {
                _iconName = value;
            }
            get 
            {
                return _iconName;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public float Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
            }
        }

        public bool IsUnique
        {
            get
            {
                return _unique;
            }
            set
            {
                _unique = value;
            }
        }

        public int StackMax
        {
            get
            {
                return _stackMax;
            }
            set
            {
                _stackMax = value;
            }
        }

        public BuffType BuffType
        {
            get
            {
                return _buffType;
            }
            set
            {
                _buffType = value;
            }
        }

        public BuffSourceType SourceType
        {
            get
            {
                return _buffSourceType;
            }
            set
            {
                _buffSourceType = value;
            }
        }

        public int DisplayType
        {
            get
            {
                return this._DisplayType;
            }
            set
            {
                this._DisplayType = value;
            }
        }

        /// <summary>
        /// Each list getter creates its list on first access, so callers never receive null, even
        /// when the field was never assigned.
        /// </summary>
        public List<BuffBehaviourAsset> BehaviourAssets
        {
            get
            {
                if (_behaviourAssets == null)
                {
                    _behaviourAssets = new List<BuffBehaviourAsset>();
                }
                return _behaviourAssets;
            }
        }

        public List<SkillLevelScalerAsset> LevelScalerAssets
        {
            get
            {
                if (_levelScalerAssets == null)
                {
                    _levelScalerAssets = new List<SkillLevelScalerAsset>();
                }
                return _levelScalerAssets;
            }
        }

        public List<BuffParameterAsset> ParameterAssets
        {
            get
            {
                if (_parameterAssets == null)
                {
                    _parameterAssets = new List<BuffParameterAsset>();
                }
                return _parameterAssets;
            }
        }

        /// <summary>
        /// Runtime parameters rebuilt from ParameterAssets; edits here reach the asset list at the
        /// next OnBeforeSerialize.
        /// </summary>
        public List<BuffParameter> Parameters
        {
            get
            {
                if (_parameters == null)
                {
                    _parameters = new List<BuffParameter>();
                }
                return _parameters;
            }
        }

        public List<BuffBehaviour> Behaviours
        {
            get
            {
                if (_behaviours == null)
                {
                    _behaviours = new List<BuffBehaviour>();
                }
                return _behaviours;
            }
        }

        public List<TimingNode> TimingNodes
        {
            get
            {
                if (_timingNodes == null)
                {
                    _timingNodes = new List<TimingNode>();
                }
                return _timingNodes;
            }
        }

        public int BuffComponentId
        {
            set 
            {
                _buffComponentId = value;
            }
            get
            {
                return _buffComponentId;
            }
        }

        public int TimingId
        {
            set 
            {
                _timingId = value;
            }
            get
            {
                return _timingId;
            }
        }

        public List<SkillLevelScaler> LevelScalers
        {
            get
            {
                if (_levelScalers == null)
                {
                    _levelScalers = new List<SkillLevelScaler>();
                }
                return _levelScalers;
            }
        }

        public List<BuffConditionAsset> ConditionAssets
        {
            get
            {
                if (_conditionAssets == null)
                {
                    _conditionAssets = new List<BuffConditionAsset>();
                }
                return _conditionAssets;
            }
        }

        public List<BuffCondition> Conditions
        {
            get
            {
                if (_conditions == null)
                {
                    _conditions = new List<BuffCondition>();
                }
                return _conditions;
            }
        }

        public List<TimingNodeAsset> TimingNodeAssets
        {
            get
            {
                if (_timingAssets == null)
                {
                    _timingAssets = new List<TimingNodeAsset>();
                }
                return _timingAssets;
            }
        }

        /// <summary>
        /// Runs after Unity has written the serialized fields; at that point the runtime lists are
        /// empty or stale, so they are rebuilt from the asset lists.
        /// </summary>
        public void OnAfterDeserialize()
        {
            InitBuffAsset();
        }

        /// <summary>
        /// Runs before Unity reads the serialized fields. It first gives duplicate top-level
        /// behaviour ids fresh values, then regenerates every asset list from its runtime list.
        /// </summary>
        public void OnBeforeSerialize()
        {
            // Only behaviours with ParentId <= 0 are compared, so nested behaviours may share ids.
            // Example: two top-level behaviours both have Id 3 and the counter is 0. The pair
            // (first, second) matches, and CreateComponentID raises the counter to 1, then to 4
            // past the highest id, so the second becomes 4. The reverse pair then no longer
            // matches.
            foreach (BuffBehaviour beh in Behaviours)
            {
                foreach (BuffBehaviour target in Behaviours)
                {
                    if (beh.ParentId <= 0 && target.ParentId <= 0 && beh != target)
                    {
                        if (beh.Id == target.Id)
                        {
                            target.Id = CreateComponentID();
                        }
                    }
                }
            }

            // Each asset list is cleared before refilling; otherwise every save would append
            // another copy of each component.
            BehaviourAssets.Clear();
            foreach (BuffBehaviour beh in Behaviours)
            {
                BehaviourAssets.Add(beh.MakeAsset(new BuffBehaviourAsset(this)));
            }

            LevelScalerAssets.Clear();
            foreach (SkillLevelScaler asset in LevelScalers)
            {
                 // Scaler assets are built with a null SkillAsset owner, while the other component
                 // assets take this buff as owner.
                 LevelScalerAssets.Add(asset.MakeAsset(new SkillLevelScalerAsset((SkillAsset)null)));
            }

            ConditionAssets.Clear();
            foreach (BuffCondition con in Conditions)
            {
                ConditionAssets.Add(con.MakeAsset(new BuffConditionAsset(this)));
            }

            ParameterAssets.Clear();
            foreach (BuffParameter param in Parameters)
            {
                ParameterAssets.Add(param.MakeAsset(new BuffParameterAsset(this)));
            }

            TimingNodeAssets.Clear();
            foreach (TimingNode node in TimingNodes)
            {
                // A timing node fills a fresh asset in place, so the asset is created here and
                // added after MakeAsset returns.
                TimingNodeAsset asset = new TimingNodeAsset();
                node.MakeAsset(asset);
                TimingNodeAssets.Add(asset);
            }
        }

        /// <summary>
        /// Rebuilds each runtime list from its asset list by asking the type's factory for the
        /// concrete subclass named in the asset and then loading that instance from the asset.
        /// Conditions, scalers, parameters and timing nodes are skipped when their factory returns
        /// null. Each list is cleared first, so repeated calls do not duplicate components.
        /// </summary>
        private void InitBuffAsset()
        {
            Behaviours.Clear();
            foreach(BuffBehaviourAsset asset in BehaviourAssets)
            {
                BuffBehaviour behaviour = BuffBehaviour.CreateInstance(asset.Type);
                behaviour.InitWithAsset(asset);
                AddBehaviour(behaviour);
            }

            Conditions.Clear();
            foreach (BuffConditionAsset asset in ConditionAssets)
            {
                BuffCondition condition = BuffCondition.CreateInstance(asset.Type);
                if (condition != null)
                {
                    condition.InitWithAsset(asset);
                    AddCondition(condition);
                }
            }

            LevelScalers.Clear();
            foreach (SkillLevelScalerAsset asset in LevelScalerAssets)
            {
                SkillLevelScaler scaler = SkillLevelScaler.CreateInstance(asset.Type);
                if (scaler != null)
                {
                    scaler.InitWithAsset(asset);
                    LevelScalers.Add(scaler);
                }
            }

            Parameters.Clear();
            foreach (BuffParameterAsset asset in ParameterAssets)
            {
                BuffParameter param = BuffParameter.CreateParameter(asset.ParamType);
                if (param != null)
                {
                    param.InitWithAsset(asset);
                    Parameters.Add(param);
                }
            }

            TimingNodes.Clear();
            foreach (TimingNodeAsset asset in TimingNodeAssets)
            {
                // Timing nodes are constructed from the whole asset by the factory instead of
                // through a separate InitWithAsset call.
                TimingNode node = TimingNode.CreateInstance(asset);
                if (node != null)
                {
                    TimingNodes.Add(node);
                }
            }
        }

        /// <summary>
        /// These add and remove helpers act on the runtime lists only; the asset lists catch up at
        /// the next OnBeforeSerialize.
        /// </summary>
        public void AddBehaviour(BuffBehaviour beh)
        {
            Behaviours.Add(beh);
        }

        public void RemoveBehaviour(BuffBehaviour beh)
        {
            Behaviours.Remove(beh);
        }

        public void AddLevelup(SkillLevelScaler levelup)
        {
            LevelScalers.Add(levelup);
        }

        public void AddParameter(BuffParameter param)
        {
            Parameters.Add(param);
        }

        public void RemoveLevelup(SkillLevelScaler levelup)
        {
            LevelScalers.Remove(levelup);
        }

        public void RemoveParam(BuffParameter param)
        {
            Parameters.Remove(param);
        }

        public void AddCondition(BuffCondition con)
        {
            Conditions.Add(con);
        }

        public void RemoveCondition(BuffCondition con)
        {
            Conditions.Remove(con);
        }

        /// <summary>
        /// Takes the base fields, four of this class's own settings (icon, duration, uniqueness and
        /// buff type), and fresh copies of every component asset list, then rebuilds the runtime
        /// lists from the copies.
        /// </summary>
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            BuffAsset buffAsset = (BuffAsset)asset;
            if (buffAsset != null)
            {
                Icon = buffAsset.Icon;
                Duration = buffAsset.Duration;
                IsUnique = buffAsset.IsUnique;
                BuffType = buffAsset.BuffType;
                
                // Each source asset is copied into a new asset owned by this buff, so the two
                // buffs end up sharing no component asset objects.
                BehaviourAssets.Clear();
                foreach (BuffBehaviourAsset behaviourAsset in buffAsset.BehaviourAssets)
                {
                    BuffBehaviourAsset asset2 = new BuffBehaviourAsset(this);
                    asset2.CopyFrom(behaviourAsset);
                    BehaviourAssets.Add(asset2);
                }

                ConditionAssets.Clear();
                foreach (BuffConditionAsset conditionAsset in buffAsset.ConditionAssets)
                {
                    BuffConditionAsset asset3 = new BuffConditionAsset(this);
                    asset3.CopyFrom(conditionAsset);
                    ConditionAssets.Add(asset3);
                }

                LevelScalerAssets.Clear();
                foreach (SkillLevelScalerAsset scalerAsset in buffAsset.LevelScalerAssets)
                {
                    SkillLevelScalerAsset asset2 = new SkillLevelScalerAsset();
                    asset2.CopyFrom(scalerAsset);
                    LevelScalerAssets.Add(asset2);
                }

                ParameterAssets.Clear();
                foreach (BuffParameterAsset paramAsset in buffAsset.ParameterAssets)
                {
                    BuffParameterAsset asset2 = new BuffParameterAsset(this);
                    asset2.CopyFrom(paramAsset);
                    ParameterAssets.Add(asset2);
                }

                TimingNodeAssets.Clear();
                foreach (TimingNodeAsset node in buffAsset.TimingNodeAssets)
                {
                    TimingNodeAsset asset2 = new TimingNodeAsset();
                    asset2.CopyFrom(node);
                    TimingNodeAssets.Add(asset2);
                }

                // Required because the next OnBeforeSerialize rewrites the asset lists from the
                // runtime lists; without this rebuild, the copied assets would be replaced by the
                // components this buff held before.
                InitBuffAsset();
            }

           
        }

        /// <summary>
        /// Overwrites identity and display fields from one buff_config row. BuffType is forced to
        /// System only for system-sourced buffs; every other source type keeps the BuffType already
        /// set.
        /// </summary>
        public void UpdateByPrototype(buff_config config)
        {
            Id = config.id;
            Name = config.name;
            IconName = config.icon;
            Description = config.descripition;
            Duration = config.last_time;
            // The config buff_type column maps to the source type, not to BuffType.
            SourceType = (BuffSourceType)config.buff_type;
            DisplayType =config.buff_display;
            switch (SourceType)
            {
                case BuffSourceType.SystemBuff:
                    BuffType = BuffType.System;
                    break;

                default:
                    break;
            }

            // A non-empty effect name is assigned to a PlayEffectBehaviour with BeginToEnd timing.
            // The first such behaviour is reused; otherwise a new one is created at the target's
            // center point and added.
            if (config.effect != string.Empty)
            {
                bool found = false;
                PlayEffectBehaviour particle = null;
                foreach (BuffBehaviour behaviour in Behaviours)
                {
                    particle = behaviour as PlayEffectBehaviour;
                    if (particle != null)
                    {
                        if (particle.Timing == BuffTiming.BeginToEnd)
                        {
                            found = true;
                            break;
                        }
                    }
                }

                // When no match was found, particle may still hold a PlayEffectBehaviour with
                // another timing from the loop; it is replaced by the new one rather than reused.
                if (found == false)
                {
                    particle = BuffBehaviour.CreateInstance(BuffBehaviourType.PlayEffectBehaviour) as PlayEffectBehaviour;
                    particle.Timing = BuffTiming.BeginToEnd;
                    particle.PosType = SkillPosition.PosTarget;
                    particle.PosSubType = HelpPointType.Center;
                    AddBehaviour(particle);
                }

                // The as-cast above gives null if the factory returns another type, in which case
                // no particle name is set.
                if (particle != null)
                {
                    particle.ParticleName = config.effect;
                }
            }
        }

        /// <summary>
        /// Rows with level &gt; 0 are handed to every level scaler, each of which picks its own
        /// values. Level 0 or below sets base values instead, and stack_max, link_value and
        /// stat_value are each applied only when positive. A 0 in the config therefore leaves the
        /// current value.
        /// </summary>
        public void UpdateByPrototype(buff_parameter_config config)
        {
            if (config.level > 0)
            {
                foreach (SkillLevelScaler scaler in LevelScalers)
                {
                    scaler.UpdateByPrototype(config);
                }
            }
            else
            {
                if (config.stack_max > 0)
                {
                    StackMax = config.stack_max;
                }
                // The link value goes to every DamageBehaviour and the stat value to every
                // ModifyStatBehaviour in the list, not just the first of each.
                foreach (BuffBehaviour behaviour in Behaviours)
                {
                    DamageBehaviour damage = behaviour as DamageBehaviour;
                    if (damage != null)
                    {
                        if (config.link_value > 0)
                        {
                            damage.DamageToApply.LinkValue = config.link_value;
                        }
                    }

                    if (config.stat_value > 0)
                    {
                        ModifyStatBehaviour modStatBeh = behaviour as ModifyStatBehaviour;
                        if (modStatBeh != null)
                        {
                            modStatBeh.ModifyValue = config.stat_value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Increments the counter, then lifts it past every behaviour id, nested ones included.
        /// Because the counter only rises, the result is above all ids present. Example: counter 2
        /// with behaviour ids 1 and 5 becomes 3, then 6, and 6 is returned.
        /// </summary>
        public int CreateComponentID()
        {
            BuffComponentId += 1;
            foreach (BuffBehaviour beh in Behaviours)
            {
                if (beh.Id >= BuffComponentId)
                {
                    BuffComponentId = beh.Id + 1;
                }
            }
            return BuffComponentId;
        }

        /// <summary>
        /// Timing ids always start above 1000 and skip past existing node ids. Example: counter 0
        /// becomes 1000, then 1001. With nodes 1001 and 1002 in that order, 1001 lifts it to 1002
        /// and 1002 lifts it to 1003, which is returned.
        /// </summary>
        public int CreateTimingID()
        {
            if (TimingId < 1000)
            {
                TimingId = 1000;
            }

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
