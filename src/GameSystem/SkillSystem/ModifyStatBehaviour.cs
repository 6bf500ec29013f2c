/*
 * Adds one StatModifier to a stat of the buff owner and keeps it up to date. UpdateBehaviour takes
 * any earlier modifier off and works out a scale factor, which can follow another stat or vital of
 * the owner. It then sets the modifier to ModifyValue times that factor, adds it and recalculates
 * the stat. With UpdateWithStat set, BindEvents hooks the linked stat's change events so the
 * modifier is rebuilt each time that stat changes. StopBehaviour, ResetBehaviour and Recycle take
 * the modifier off again, and settings use int slots 0 to 6, float slots 0 and 1 and bool slot 0.
 */
using System;

namespace GameSystem.SkillSystem
{
    public class ModifyStatBehaviour : BuffBehaviour
    {
        private ActorStatType _statType;
        private StatModifierType _modifyStatMethod;
        private float _modifyValue;
        private bool _setToMax;
        private bool _updateWithStat;

        private SkillLinkType _linkType;        // link to attributes 
        private ValueModifyType _valueModifyType;
        private ActorStatValueType _statValueType;
        /// <summary>
        /// Holds an ActorStatType cast to int: the stat or vital whose value scales the modifier
        /// when LinkType is Stats.
        /// </summary>
        private int _subLinkType;
        private float _linkValue;

        /// <summary>
        /// Backing instance for Modifier; it is null until first built and again after
        /// StopBehaviour or ResetBehaviour.
        /// </summary>
        private StatModifier _modifier;

        public ActorStatType StatType
        {
            get { return _statType; }
            set { _statType = value; }
        }

        public StatModifierType ModifyStatMethod
        {
            get { return _modifyStatMethod; }
            set { _modifyStatMethod = value; }
        }

        public ActorStatValueType StatValueType
        {
            get { return _statValueType; }
            set { _statValueType = value; }
        }

        [GameParameter("Buff")]
        public float ModifyValue
        {
            get { return _modifyValue; }
            set { _modifyValue = value; }
        }

        public bool SetToMax
        {
            get { return _setToMax; }
            set { _setToMax = value; }
        }

        public bool UpdateWithStat
        {
            get { return _updateWithStat; }
            set { _updateWithStat = value; }
        }

        public SkillLinkType LinkType
        {
            get { return _linkType; }
            set { _linkType = value; }
        }

        public ValueModifyType ValueExtend
        {
            get { return _valueModifyType; }
            set { _valueModifyType = value; }
        }

        public int SubLinkType
        {
            get { return _subLinkType; }
            set { _subLinkType = value; }
        }

        [GameParameter("Buff")]
        public float LinkValue
        {
            get { return _linkValue; }
            set { _linkValue = value; }
        }

        private StatModifier Modifier
        {
            get
            {
                // A new modifier is made when none exists or when ModifyStatMethod now names
                // another type; CreateInstance can return null, and then no value or source is
                // set.
                if (_modifier == null || _modifier.ModType != ModifyStatMethod)
                {
                    _modifier = StatModifier.CreateInstance(ModifyStatMethod);
                    if (_modifier != null)
                    {
                        _modifier.Value = ModifyValue;
                        _modifier.Source = StatModifierSource.Buff;
                    }
                }
                return _modifier;
            }
        }
        #region Serialization

        public override void InitWithAsset(BuffBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            StatType = (ActorStatType)asset.GetParamInt(0);
            ModifyStatMethod = (StatModifierType)asset.GetParamInt(1);
            SetToMax = asset.GetParamInt(2) > 0;
            LinkType = (SkillLinkType)asset.GetParamInt(3);
            SubLinkType = asset.GetParamInt(4);
            ValueExtend = (ValueModifyType)asset.GetParamInt(5);
            StatValueType = (ActorStatValueType)asset.GetParamInt(6);

            ModifyValue = asset.GetParamFloat(0);
            LinkValue = asset.GetParamFloat(1);

            UpdateWithStat = asset.GetParamBool(0);

            // A stored LinkValue of 0 is read as 1, so it neither zeroes the linked value nor the
            // sign check in IsControlBehaviour.
            if (LinkValue == 0)
            {
                LinkValue = 1f;
            }
        }

        public override BuffBehaviourAsset MakeAsset(BuffBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamInt(0, (int)StatType);
            asset.SetParamInt(1, (int)ModifyStatMethod);
            asset.SetParamInt(2, SetToMax ? 1 : 0);
            asset.SetParamInt(3, (int)LinkType);
            asset.SetParamInt(4, SubLinkType);
            asset.SetParamInt(5, (int)ValueExtend);
            asset.SetParamInt(6, (int)StatValueType);

            asset.SetParamFloat(0, ModifyValue);
            asset.SetParamFloat(1, LinkValue);

            asset.SetParamBool(0, UpdateWithStat);
            return asset;
        }
        #endregion

        public override void DoPerform()
        {
            base.DoPerform();
            UpdateBehaviour();
        }

        private void UpdateBehaviour()
        {
            if (ParentBuff.Owner == null)
            {
                UnityEngine.Debug.LogError(string.Format("Buff {0} has no owner!", this.ParentBuff.Name));
            }
            // None means this behaviour changes no stat.
            if (ModifyStatMethod == StatModifierType.None)
            {
                return;
            }

            // The old modifier is taken off first so repeated updates replace the value rather
            // than stack it.
            if (_modifier != null)
            {
                ParentBuff.Owner.Stats.RemoveModifier(StatType, Modifier, true);
            }

            // Stays 1 when the modifier is not linked, or when the linked stat or vital is not
            // found.
            float linkRefValue = 1;
            if (LinkType == SkillLinkType.Stats)
            {
                if (ActorStat.IsVital((ActorStatType)SubLinkType))
                {
                    ActorVital vital = ParentBuff.Owner.Stats.GetStat<ActorVital>((ActorStatType)SubLinkType);
                    float linkValue = 0f;
                    if (vital != null)
                    {
                        // Example: a vital at 300 of 1000 gives CurrentValue 300, MaxValue 1000
                        // and Ratio 0.3; a maximum of 0 leaves Ratio at 0 rather than dividing by
                        // zero.
                        switch (StatValueType)
                        {
                            case ActorStatValueType.CurrentValue:
                                linkValue = vital.CurrentValue;
                                break;
                            case ActorStatValueType.MaxValue:
                                linkValue = vital.StatValue;
                                break;
                            case ActorStatValueType.Ratio:
                                if (vital.StatValue != 0)
                                {
                                    linkValue = vital.CurrentValue / vital.StatValue;
                                }
                                break;
                        }

                        // Continuing the example, OneMinus turns 0.3 into 0.7, and OneDivide turns
                        // it into about 3.33; OneDivide leaves a zero value at 0.
                        if (ValueExtend == ValueModifyType.OneMinus)
                        {
                            linkValue = 1 - linkValue;
                        }
                        else if (ValueExtend == ValueModifyType.OneDivide)
                        {
                            if (linkValue != 0f)
                                linkValue = 1 / linkValue;
                        }

                        // With LinkValue 2, the 0.7 from OneMinus gives linkRefValue 1.4, and with
                        // ModifyValue 10 the modifier value is 14.
                        linkRefValue = LinkValue * linkValue;
                    }
                }
                else
                {
                    ActorAttribute attr = ParentBuff.Owner.Stats.GetStat<ActorAttribute>((ActorStatType)SubLinkType);
                    if (attr != null)
                    {
                        // For non-vital stats only StatValue is used, and StatValueType and
                        // ValueExtend are ignored.
                        linkRefValue = LinkValue * attr.StatValue;
                    }
                }
            }

            Modifier.Value = ModifyValue * linkRefValue;

            // A negative modifier on move speed, attack speed or attack speed power is not applied
            // while the owner is Invincible or ImmuneControl. The old modifier is already off at
            // this point, so the stat stays unmodified until the next update.
            if (StatType == ActorStatType.MoveSpeed || StatType == ActorStatType.AttackSpeed || StatType == ActorStatType.AttackSpeedPower)
            {
                if (Modifier.Value < 0)
                {
                    if (ParentBuff.Owner.CharaStates.HasState(CharacterStateType.Invincible)
                        || ParentBuff.Owner.CharaStates.HasState(CharacterStateType.ImmuneControl))
                    {
                        return;
                    }
                }
            }

            // Only the changed stat is recalculated after the modifier is added.
            ParentBuff.Owner.Stats.AddModifier(StatType, Modifier);
            ParentBuff.Owner.Stats.UpdateStatModifiers(StatType);
            // SetToMax refills the modified vital to its new maximum; nothing happens when no
            // vital of that type is found.
            if (SetToMax)
            {
                ActorVital vital = ParentBuff.Owner.Stats.GetStat<ActorVital>(StatType);
                if (vital != null)
                {
                    vital.SetToMax();
                }
            }
        }

        /// <summary>
        /// Either event re-runs the whole update, which removes and re-adds the modifier.
        /// </summary>
        private void OnLinkValueChangeCallback(object sender, EventArgs e)
        {
            UpdateBehaviour();
        }

        private void OnLinkCurrentValueChangeCallback(object sender, StatsChangeEventArgs e)
        {
            UpdateBehaviour();
        }

        public override void BindEvents()
        {
            // Events are hooked only when the modifier is linked to a stat and UpdateWithStat is
            // set. A vital triggers on both current and maximum changes, an attribute on value
            // changes only.
            if (ParentBuff.Owner != null && LinkType == SkillLinkType.Stats && UpdateWithStat)
            {
                if (ActorStat.IsVital((ActorStatType)SubLinkType))
                {
                    ActorVital vital = ParentBuff.Owner.Stats.GetStat<ActorVital>((ActorStatType)SubLinkType);
                    if (vital != null)
                    {
                        vital.OnCurrentValueChange += OnLinkCurrentValueChangeCallback;
                        vital.OnValueChange += OnLinkValueChangeCallback;
                    }
                }
                else
                {
                    ActorAttribute attr = ParentBuff.Owner.Stats.GetStat<ActorAttribute>((ActorStatType)SubLinkType);
                    if (attr != null)
                    {
                        attr.OnValueChange += OnLinkValueChangeCallback;
                    }
                }
            }

            base.BindEvents();
        }

        public override void UnbindEvents()
        {
            // Unhooks without checking UpdateWithStat; removing a handler that was never added
            // leaves a C# event unchanged.
            if (ParentBuff.Owner != null && LinkType == SkillLinkType.Stats)
            {
                if (ActorStat.IsVital((ActorStatType)SubLinkType))
                {
                    ActorVital vital = ParentBuff.Owner.Stats.GetStat<ActorVital>((ActorStatType)SubLinkType);
                    if (vital != null)
                    {
                        vital.OnCurrentValueChange -= OnLinkCurrentValueChangeCallback;
                        vital.OnValueChange -= OnLinkValueChangeCallback;
                    }
                }
                else
                {
                    ActorAttribute attr = ParentBuff.Owner.Stats.GetStat<ActorAttribute>((ActorStatType)SubLinkType);
                    if (attr != null)
                    {
                        attr.OnValueChange -= OnLinkValueChangeCallback;
                    }
                }
            }

            base.UnbindEvents();
        }

        public override void StopBehaviour()
        {
            // The modifier is removed before the base stop runs, and the field is cleared so the
            // next perform builds a new one.
            if (_modifier != null)
            {
                ParentBuff.Owner.Stats.RemoveModifier(StatType, Modifier, true);
                _modifier = null;
            }
            
            base.StopBehaviour();
        }

        public override void ResetBehaviour()
        {
            base.ResetBehaviour();
            // Unlike StopBehaviour, the base reset runs first and the modifier is taken off
            // afterward.
            if (_modifier != null)
            {
                ParentBuff.Owner.Stats.RemoveModifier(StatType, Modifier, true);
                _modifier = null;
            }
        }

        public override void CopyFrom(BuffBehaviour beh)
        {          
            base.CopyFrom(beh);
            ModifyStatBehaviour modify = beh as ModifyStatBehaviour;
            if (modify != null)
            {
                this.StatType = modify.StatType;
                this.ModifyStatMethod = modify.ModifyStatMethod;
                this.ModifyValue = modify.ModifyValue;
                this.StatValueType = modify.StatValueType;
                this.SetToMax = modify.SetToMax;
                this.LinkType = modify.LinkType;
                this.SubLinkType = modify.SubLinkType;
                this.LinkValue = modify.LinkValue;
                this.ValueExtend = modify.ValueExtend;
                this.UpdateWithStat = modify.UpdateWithStat;
            }
        }

        public override bool IsControlBehaviour()
        {
            // Only a negative product on AttackSpeed or MoveSpeed counts as control, for example
            // ModifyValue -0.2 with LinkValue 1; AttackSpeedPower is not checked here.
            if (StatType == ActorStatType.AttackSpeed || StatType == ActorStatType.MoveSpeed)
            {
                if (ModifyValue * LinkValue < 0f)
                {
                    return true;
                }
            }

            return base.IsControlBehaviour();
        }

        public override void Recycle()
        {
            // StopBehaviour removes the modifier from the owner's stats before it is recycled.
            StatModifier modifier = _modifier;
            StopBehaviour();
            // The local copy is needed because StopBehaviour sets _modifier to null.
            if (modifier != null)
            {
                modifier.Recycle();
            }
            base.Recycle();
        }
    }
}
