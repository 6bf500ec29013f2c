/*
 * Holds a skill's identity, display data, cast settings and owned lists of conditions, behaviours,
 * AIs, level scalers, parameters and timing nodes. Construction by id or asset and reuse through
 * SetupObject all lead to InitWithAsset. That method clears each list, rebuilds it from the asset
 * and nests child behaviours under their parents, then runs InitSkillData to add an implied
 * cooldown condition and a cast range. Changing Level rescales every scaler, and CD and the scaler
 * queries read the summed values. Recycle calls Recycle on each owned part, clears all lists,
 * drops the caster and raises Disposing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;
using WelriLix.Util;

#pragma warning disable
namespace GameSystem.SkillSystem
{
    public abstract class SkillBase : IObjectPoolMethods
    {
        private int _id;
        private string _name;
        private string _description;
        private SkillBaseType _skillBaseType;
        private SkillType _skillType;

        private int _level;
        /// <summary>
        /// A cached value; 0 means not yet computed, and InitWithAsset resets it so a new Id is
        /// looked up again.
        /// </summary>
        private int _levelMax;

        private SkillAlignment _skillAlignment;
        
        private float _cd;
        private float _castRange;
        private SkillTargetType _castTargetType;
        private int _relatedSkillId;
        private int _performCount;
        
        private Sprite _icon;
        private string _iconName;

        List<SkillCondition> _conditions;
        List<SkillBehaviour> _behaviours;

        List<SkillBehaviourResult> _results;

        List<SkillAI> _ais;                          //AI

        List<SkillLevelScaler> _levelScalers;     //Level Scaler
        List<SkillParameter> _parameters;

        List<TimingNode> _timingNodes;            //Timing Nodes

        /// <summary>
        /// Cleared by SkillReset; nothing else in this class sets it.
        /// </summary>
        bool _isFinished;
        public bool IsFinished
        {
            get { return _isFinished; }
            set { _isFinished = value; }
        }

        Character _caster;
        bool _isActive;
        /// <summary>
        /// Raised at the end of Recycle with the skill as sender and null event args.
        /// </summary>
        public event EventHandler Disposing;
        public SkillBase()
        {
            Id = 0;
            Name = string.Empty;
        }
        /// <summary>
        /// If the database has no asset for the id, a warning is logged and the skill keeps default
        /// fields and empty lists.
        /// </summary>
        public SkillBase(int id)
        {
            SkillAsset assets = SkillDatabase.Instance.GetById(id);
            if (assets == null)
            {
                Debug.LogWarning("SkillError: Skill Asset not exist! Id = " + id);
                return;
            }
            InitWithAsset(assets);
        }

        public SkillBase(SkillAsset asset)
        {
            InitWithAsset(asset);
        }

        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }

        public string Name
        {
            set 
            {
                _name = value;
            }
            get
            {
                return _name;
            }
        }

        public string SkillName
        {
            // Rune and RuneNextSkill skills show the name of the skill_config for RelatedSkillId;
            // if that config is missing, an error is logged and an empty string is returned. Other
            // types return the stored name.
            get
            {
                if(BaseType == SkillBaseType.Rune || BaseType == SkillBaseType.RuneNextSkill)
                {
                    if(PrototypeStorage.Instance.dict_skill_config.Val<int, skill_config>(RelatedSkillId) != null)
                        return PrototypeStorage.Instance.dict_skill_config.Val<int, skill_config>(RelatedSkillId).name;
                    else
                    {
                        Debug.LogError( "no skill config found with id: " + RelatedSkillId );
                        return string.Empty;
                    }
                }
                return _name;
            }
        }

        public string Description
        {
            set
            {
                _description = value;
            }
            get
            {
                return _description;
            }
        }

        public int RelatedSkillId
        {
            set
            {
                _relatedSkillId = value;
            }
            get
            {
                return _relatedSkillId;
            }
        }

        [GameParameter]
        public float CastRange
        {
            set 
            {
                _castRange = value;
            }
            get
            {
                return _castRange;
            }
        }

        public SkillTargetType CastTargetType
        {
            set
            {
                _castTargetType = value;
            }
            get
            {
                return _castTargetType;
            }
        }
        
        public bool IsActive
        {
            set { _isActive = value; }
            get { return _isActive; }
        }

        public SkillBaseType BaseType
        {
            set
            {
                _skillBaseType = value;
            }
            get
            {
                return _skillBaseType;
            }
        }

        public int Level
        {
            // The scalers are rescaled only when the level really changes, so setting level 3
            // while already at 3 does no work.
            set 
            {
                if (_level != value)
                {
                    _level = value;
                    UpdateLevelScaler();
                }
            }
            get
            {
                return _level;
            }
        }

        public int LevelMax
        {
            // The maximum is the highest skill_level among unlock configs whose skill_id equals
            // Id, and 1 for ids absent from skill_config. A configured skill with no unlock
            // entries stays at 0 and is scanned again on every read.
            get
            {
                if (_levelMax == 0)
                {
                    if (PrototypeStorage.Instance.dict_skill_config.ContainsKey(Id))
                    {
                        foreach (var config in PrototypeStorage.Instance.dict_skill_unlock_config.Values)
                        {
                            if (config.skill_id == Id && config.skill_level > _levelMax)
                            {
                                _levelMax = config.skill_level;
                            }
                        }
                    }
                    else
                    {
                        _levelMax = 1;
                    }
                }
                return _levelMax;
            }
        }

        [GameParameter]
        public float CD
        {
            set
            {
                _cd = value;
            }
            get
            {
                // The getter adds all CoolDown scalers to the stored base, so a base of 10 with a
                // -1.5 scaler reads 8.5; writing a read value back folds the bonus into the base.
                return _cd + GetLevelScalerValue(SkillPropertyType.CoolDown);
            }
        }

        [GameParameter]
        public int PerformCount
        {
            set
            {
                _performCount = value;
            }
            get
            {
                return _performCount;
            }
        }

        public SkillAlignment SkillAlignment
        {
            set
            {
                _skillAlignment = value;
            }
            get
            {
                return _skillAlignment;
            }
        }

        public SkillType SkillType
        {
            set
            {
                _skillType = value;
            }
            get
            {
                return _skillType;
            }
        }

        public Character Caster
        {
            get { return _caster; }
            set { _caster = value; }
        }

        public Sprite Icon
        {
            set
            {
                _icon = value;
            }
            get
            {
                return _icon;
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

        /// <summary>
        /// Each list getter creates its list on first read, so these properties never return null.
        /// </summary>
        public List<SkillCondition> SkillConditions
        {
            get
            {
                if (_conditions == null)
                {
                    _conditions = new List<SkillCondition>();
                }
                return _conditions;
            }
        }

        public List<SkillBehaviour> SkillBehaviours
        {
            get
            {
                if (_behaviours == null)
                {
                    _behaviours = new List<SkillBehaviour>();                    
                }
                return _behaviours;
            }
        }

        public List<SkillBehaviourResult> SkillResults
        {
            get
            {
                if (_results == null)
                {
                    _results = new List<SkillBehaviourResult>();
                }
                return _results;
            }
        }

        public List<SkillAI> AIs
        {
            get
            {
                if (_ais == null)
                {
                    _ais = new List<SkillAI>();
                }
                return _ais;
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

        public List<SkillParameter> SkillParameters
        {
            get
            {
                if (_parameters == null)
                {
                    _parameters = new List<SkillParameter>();
                }
                return _parameters;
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

        public float CheckRange
        {
            // Only root behaviours are checked, since children sit under their parents; the first
            // one with ISkillBehaviourCheckResult supplies the radius, and 0 is returned when none
            // does.
            get
            {
                foreach (var beh in SkillBehaviours)
                {
                    var check = beh as ISkillBehaviourCheckResult;
                    if (check != null) return check.CheckRadius;
                }
                return 0f;
            }
        }

        public virtual void ClearEvents()
        { }

        #region Setup

        /// <summary>
        /// Consumes the list by placing roots (ParentId &lt;= 0) into SkillBehaviours and attaching
        /// children to a parent found by Id among the roots. After every placement the scan
        /// restarts at index 0. For example, [B with parent 1, A with id 1] skips B, places A, then
        /// restarts and attaches B.
        /// </summary>
        private void AddSkillBehaviours(List<SkillBehaviour> comps)
        {
            int maxloop = 0;
            while (comps.Count > 0)
            {
                var comp = comps[maxloop];
                if (comp.ParentId <= 0)
                {                    
                    AddBehaviour(comp);
                    comps.Remove(comp);
                    maxloop = 0;
                }
                else
                {
                    SkillBehaviour parent = null;
                    for (int x = 0; x < SkillBehaviours.Count; x++)
                    {
                        if (SkillBehaviours[x].Id == comp.ParentId)
                        {
                            parent = SkillBehaviours[x];
                            break;
                        }
                    }

                    if (parent != null)
                    {
                        parent.AddBehaviour(comp);
                        comps.Remove(comp);
                        maxloop = 0;
                    }
                    else
                    {
                        maxloop++;
                        // The scan stops when it reaches the end of the list without placing
                        // anything, or after 100 skips; behaviours still unplaced stay in the
                        // passed list.
                        if (maxloop >= comps.Count || maxloop > 100)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A scratch list reused by every InitWithAsset; afterwards it holds only behaviours whose
        /// parent was never found.
        /// </summary>
        private List<SkillBehaviour> behList = new List<SkillBehaviour>();
        public virtual void InitWithAsset(SkillAsset asset)
        {
            if (asset == null)
                return;

            //基础信息
            Id = asset.Id;
            _levelMax = 0;
            BaseType = asset.BaseType;
            SkillType = asset.SkillType;

            Name = asset.Name;
            SkillAlignment = asset.SkillAlignment;
            // Only the base cooldown is stored here; the scaler bonus is added on read.
            CD = asset.CoolDown;
            PerformCount = asset.PerformCount;
            Icon = asset.Icon;
            IconName = asset.IconName;
            Description = asset.Description;
            CastRange = asset.CastRange;
            CastTargetType = asset.CastTargetType;
            RelatedSkillId = asset.RelatedSkillId;

            GameDebug.BeginSample("SkillBase.InitWithAsset.AddComponents");

            //load skill conditions, cannot cast skill by default
            SkillConditions.Clear();
            foreach (var comp in asset.ConditionAssets)
            {
                var tmp = SkillCondition.CreateInstance(comp);
                AddCondition(tmp);

                // An asset range of 0 is replaced by the first range condition's Range.
                if(CastRange == 0f && comp.Type == SkillConditionType.SkillConditionRange)
                {
                    var tmp2 = tmp as SkillConditionRange;
                    if (tmp2 != null) CastRange = tmp2.Range;
                }
            }

            //load behaviours, do nothing by default
            SkillBehaviours.Clear();
            behList.Clear();
            foreach (var comp in asset.BehaviourAssets)
            {
                var tmp = SkillBehaviour.CreateInstance(comp);
                behList.Add(tmp);
            }
            AddSkillBehaviours(behList);

            //load AI, always valid
            AIs.Clear();
            foreach (var comp in asset.AIAssets)
            {
                var tmp = SkillAI.CreateInstance(comp);
                AddAI(tmp);
            }

            //load level scaler, no effect by default
            LevelScalers.Clear();            
            // Each scaler is scaled at the current Level, which InitWithAsset leaves unchanged
            // from earlier use.
            foreach (var comp in asset.LevelUpAssets)
            {
                var tmp = SkillLevelScaler.CreateInstance(comp);
                AddLevelScaler(tmp);
            }

            //load parameters, no effect by default
            SkillParameters.Clear();            
            foreach (var comp in asset.ParameterAssets)
            {
                var tmp = SkillParameter.CreateInstance(comp);
                AddParameter(tmp);
            }

            //load timing nodes, no effect by default            
            TimingNodes.Clear();
            foreach (var comp in asset.TimingNodeAssets)
            {
                var tmp = TimingNode.CreateInstance(comp);
                TimingNodes.Add(tmp);
            }

            GameDebug.EndSample();

            InitSkillData();
        }

        /// <summary>
        /// For a CastSkill whose CD, scaler bonus included, is above 0, a cooldown condition is
        /// added if none exists; a base of 0 with a +2 scaler still gets one. Then a cast range of
        /// 0 is filled from the first range condition.
        /// </summary>
        public virtual void InitSkillData()
        {
            if (CD > 0 && SkillType == SkillType.CastSkill)
            {
                bool hasCD = false;
                foreach(var con in SkillConditions)
                {
                    if(con is SkillConditionCooldown)
                    {
                        hasCD = true;
                        break;
                    }
                }

                if (!hasCD)
                {
                    var newCD = SkillCondition.CreateInstance(SkillConditionType.SkillConditionCooldown);
                    AddCondition(newCD);
                }
            }

            if(CastRange == 0f)
            {
                foreach (var con in SkillConditions)
                {
                    var tmp2 = con as SkillConditionRange;
                    if (tmp2 != null)
                    {
                        CastRange = tmp2.Range;
                        break;
                    }
                }
            }
        }

        public virtual void AddCondition(SkillCondition con)
        {
            SkillConditions.Add(con);
        }
        public virtual void RemoveCondition(SkillCondition con)
        {
            SkillConditions.Remove(con);
        }

        /// <summary>
        /// A null behaviour is logged and ignored rather than added to the list.
        /// </summary>
        public virtual void AddBehaviour(SkillBehaviour beh)
        {
            if (beh == null)
            {
                Debug.Log("Add null behaviour!");
                return;
            }
            SkillBehaviours.Add(beh);
        }
        public virtual void RemoveBehaviour(SkillBehaviour beh)
        {
            SkillBehaviours.Remove(beh);
        }

        public virtual void AddResult(SkillBehaviourResult result)
        {
            SkillResults.Add(result);
        }
        public virtual void RemoveResult(SkillBehaviourResult result)
        {
            SkillResults.Remove(result);
        }
        public virtual void ClearResult()
        {
            SkillResults.Clear();
        }

        public virtual void AddAI(SkillAI ai)
        {
            if (ai == null)
                return;
            AIs.Add(ai);
        }
        public virtual void RemoveAI(SkillAI ai)
        {
            if (ai == null)
                return;
            AIs.Remove(ai);
        }

        /// <summary>
        /// Returns the first scaler of the type, ignoring ComponentId, or null when none exists.
        /// </summary>
        public SkillLevelScaler GetScaler(SkillPropertyType type)
        {
            for(int x = 0; x < LevelScalers.Count; x++)
            {
                var scaler = LevelScalers[x];
                if(scaler.PropType == type)
                {
                    return scaler;
                }
            }
            return null;
        }
        /// <summary>
        /// Adds up every scaler matching both type and component id; scalers of 1.5 and 0.5 for the
        /// same id give 2.0, and no match gives 0.
        /// </summary>
        public float GetLevelScalerValue(SkillPropertyType type, int id)
        {
            float value = 0f;
            for (int x = 0; x < LevelScalers.Count; x++)
            {
                var scaler = LevelScalers[x];
                if (scaler.PropType == type && scaler.ComponentId == id)
                {
                    value += scaler.Value;
                }
            }
            return value;
        }
        /// <summary>
        /// Adds up every scaler of the type across all component ids.
        /// </summary>
        public float GetLevelScalerValue(SkillPropertyType type)
        {
            float value = 0f;
            for (int x = 0; x < LevelScalers.Count; x++)
            {
                var scaler = LevelScalers[x];
                if (scaler.PropType == type)
                {
                    value += scaler.Value;
                }
            }
            return value;
        }
        public void AddLevelScaler(SkillLevelScaler scaler)
        {
            // Scaling before storing keeps a newly added scaler at the same level as the ones
            // already present.
            scaler.ScaleStat(Level);
            LevelScalers.Add(scaler);
        }

        public virtual void AddParameter(SkillParameter param)
        {
            SkillParameters.Add(param);
        }

        public virtual void RemoveParameter(SkillParameter param)
        {
            if (param == null)
                return;
            SkillParameters.Remove(param);
        }

        protected void UpdateLevelScaler()
        {
            for (int x = 0; x < LevelScalers.Count; x++)
            {
                var scaler = LevelScalers[x];
                scaler.ScaleStat(Level);
            }
        }

        public virtual void ResetBehaviours()
        {
            foreach(var beh in SkillBehaviours)
            {
                beh.Reset();                
            }
        }

        /// <summary>
        /// Clears only the per-cast state: the finished flag, results and behaviour state;
        /// conditions, AIs and scalers are kept.
        /// </summary>
        public virtual void SkillReset()
        {
            IsFinished = false;
            SkillResults.Clear();
            ResetBehaviours();
        }

        /// <summary>
        /// Expects exactly one argument, a SkillAsset or a boxed int id; other argument counts do
        /// nothing, and an argument that is neither throws when unboxed as int.
        /// </summary>
        public virtual void SetupObject(params object[] setupParameters)
        {
            if (setupParameters.Length == 1)
            {
                SkillAsset assets = setupParameters[0] as SkillAsset;
                int skillId = 0;
                if(assets == null)
                {
                    skillId = (int)setupParameters[0];
                    assets = SkillDatabase.Instance.GetById(skillId);
                    if (assets == null)
                    {
                        Debug.LogWarning("SkillError: Skill Asset not exist! Id = " + skillId);
                        return;
                    }
                }
                if (assets != null)
                {
                    InitWithAsset(assets);
                }
            }
        }

        /// <summary>
        /// Only the property name of info is used; a property with that name on the runtime type is
        /// set by reflection, and false is returned when none exists. A value of the wrong type
        /// makes SetValue throw.
        /// </summary>
        public virtual bool ApplyParam(PropertyInfo info, object param)
        {
            if (info == null)
                return false;
            var pp = this.GetType().GetProperty(info.Name);
            if (pp != null)
            {
                pp.SetValue(this, param, null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each item is recycled before its list is cleared, while SkillResults is cleared without
        /// recycling its entries. Disposing fires last, after Caster has been set to null.
        /// </summary>
        public virtual void Recycle()
        {
            //recycle situation
            foreach (var beh in SkillBehaviours) { beh.Recycle(); }
            foreach (var con in SkillConditions) { con.Recycle(); }
            foreach (var ai in AIs) { ai.Recycle(); }
            foreach (var ls in LevelScalers) { ls.Recycle(); }
            foreach (var param in SkillParameters) { param.Recycle(); }
            foreach (var node in TimingNodes) { node.Recycle(); }
            SkillBehaviours.Clear();
            SkillConditions.Clear();
            AIs.Clear();
            SkillResults.Clear();
            LevelScalers.Clear();
            SkillParameters.Clear();
            TimingNodes.Clear();
            Caster = null;

            if (Disposing != null)
            {
                Disposing(this, null);
            }
        }
        #endregion
    }
}
