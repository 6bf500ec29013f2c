using UnityEngine;
using System.Collections.Generic;
using GameSystem;

namespace GameSystem.SkillSystem
{
	/// <summary>
	/// Applies a stat modifier of its own to each target while performing and removes it again on
	/// stop; targets are tracked alongside their modifiers so each can be taken back.
	/// </summary>
	public class ModifySkillStatsBehaviour : SkillBehaviour
	{
	    ActorStatType _statType;
		StatModifierType _modifyStatMethod;
		float _modifyValue;
		bool _setToMax;

		SkillLinkType _linkType;
	    ValueModifyType _valueModifyType;
		int _subLinkType;
		float _linkValue;

		StatModifier _modifier;
		List<StatModifier> _modifiers = new List<StatModifier>();

		public ModifySkillStatsBehaviour()
		{
		}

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

	    [GameParameter]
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

		[GameParameter]
		public float LinkValue
		{	
			get { return _linkValue; }
			set { _linkValue = value; }
		}

		StatModifier Modifier
		{
			get
			{
				// The modifier is rebuilt when none is held or the method type changes;
				// UpdateBehaviour drops it before each target so every target gets a new one.
				if(_modifier == null || _modifier.ModType != ModifyStatMethod)
				{
					_modifier = StatModifier.CreateInstance(ModifyStatMethod);
					_modifier.Value = ModifyValue;
					_modifier.Source = StatModifierSource.Buff;
				}

				return _modifier;
			}
		}

	    List<Character> _targets;
	    public List<Character> Targets
	    {
            get
            {
                if (_targets == null)
                    _targets = new List<Character>();
                return _targets;
            }
        }
		
		public override void InitWithAsset(SkillBehaviourAsset asset)
		{
			base.InitWithAsset(asset);
			
			StatType = (ActorStatType)asset.GetParamInt(0);
			ModifyStatMethod = (StatModifierType)asset.GetParamInt(1);
			SetToMax = asset.GetParamInt(2) > 0;
			LinkType = (SkillLinkType)asset.GetParamInt(3);
			SubLinkType = asset.GetParamInt(4);
            ValueExtend = (ValueModifyType)asset.GetParamInt(5);
			
			ModifyValue = asset.GetParamFloat(0);
			LinkValue = asset.GetParamFloat(1);
			// A zero link factor would zero the scaled modifier, so it is treated as 1.
			if(LinkValue == 0)
			{
				LinkValue = 1;
			}
		}

		public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
		{
			base.MakeAsset(asset);
			
			asset.SetParamInt(0, (int)StatType);
			asset.SetParamInt(1, (int)ModifyStatMethod);
			asset.SetParamInt(2, SetToMax? 1 : 0);
			asset.SetParamInt(3, (int)LinkType);
			asset.SetParamInt(4, SubLinkType);
            asset.SetParamInt(5, (int)ValueExtend);
			
			asset.SetParamFloat(0, ModifyValue);
			asset.SetParamFloat(1, LinkValue);
			
			return asset;
		}

		public override void DoPerform ()
		{
			base.DoPerform ();
			UpdateBehaviour();
		}
		
		void RemoveStats()
		{
			// Removal only runs when a modifier exists, each target losing its own; both lists are
			// cleared either way so a later perform starts fresh.
			if(Targets.Count > 0)
			{
				if (_modifier != null)
				{
					for(int i = 0; i < Targets.Count; i++)
					{
						Targets[i].Stats.RemoveModifier(StatType, _modifiers[i], true);
					}
				}
			
				Targets.Clear();
				_modifiers.Clear();
			}
		}

		void UpdateBehaviour()
		{
			// Previous targets lose the modifier first, so repeated performs never stack it on the
			// same character.
			RemoveStats();
			
			List<Character> targets = GetTargets();
			
			foreach(Character target in targets)
			{
				float extendValue = 1;
				if(LinkType == SkillLinkType.Stats)
				{
					// Sub-link 1 is read as a vital and scaled by its fill fraction; any other
					// value is read as an attribute and scaled by its full value.
					if(SubLinkType == 1)
					{
						ActorVital targetStat = target.Stats.GetStat<ActorVital>((ActorStatType)SubLinkType);
						if(targetStat != null)
						{
							// Fraction of current to full, e.g. 30 of 120 gives 0.25; OneMinus
							// makes it 0.75 and OneDivide makes it 4.
							var regionalValue = targetStat.CurrentValue/targetStat.StatValue;
                            if (ValueExtend == ValueModifyType.OneMinus)
                            {
                                regionalValue = 1 - regionalValue;
                            }
                            else if ((ValueExtend == ValueModifyType.OneDivide) && (regionalValue != 0))
                            {
                                regionalValue = 1/regionalValue;
                            }
                        
							// With LinkValue 2 and fraction 0.25 the factor is 0.5, so a
							// ModifyValue of 40 becomes 20.
							extendValue = LinkValue*regionalValue;
						}
					}
					else
					{
						ActorAttribute targetStat = target.Stats.GetStat<ActorAttribute>((ActorStatType)SubLinkType);
						if(targetStat != null)
						{
							extendValue = LinkValue*targetStat.StatValue;
						}
					}
				}
				// Each target gets a new modifier, so one target's value never overwrites another's.
				_modifier = null;
				Modifier.Value = ModifyValue*extendValue;

				target.Stats.AddModifier(StatType, Modifier);
				target.Stats.UpdateStatModifiers(StatType);
				
				// Filling the vital happens after the modifiers are recalculated, so the new maximum
				// is the one reached.
				if(SetToMax)
				{
					ActorVital targetVital = target.Stats.GetStat<ActorVital>(StatType);
					if(targetVital != null)
					{
						targetVital.SetToMax();
					}
				}

			    Targets.Add(target);
				_modifiers.Add(Modifier);
			}
		}

		public override void StopPerform ()
		{
			RemoveStats();

			base.StopPerform();
		}

		public override void Recycle ()
		{
			// Stopping first removes the modifiers from targets before the last one is recycled.
			StopPerform();
			if (_modifier != null)
			{
				_modifier.Recycle();
				_modifier = null;
			}

			base.Recycle();
		}
	}
}
