/*
 * Puts a cooldown on the caster when performed and finishes right away, so it never waits for
 * anything. Its type and duration are kept in the asset's first int and float parameter slots.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
	public class SkillCoolDownBehaviour : SkillBehaviour 
	{
		private CoolDownType		_cdType;
		public CoolDownType			CDType { get{ return _cdType; } set { _cdType = value; } }
		
		private float		_cdDurateion;
		//GM can control the param
		[GameParameter("Skill")]
		public float		Duration { get{ return _cdDurateion; } set { _cdDurateion = value; } }
		
		public override void InitWithAsset (SkillBehaviourAsset asset)
		{
			base.InitWithAsset(asset);
			CDType = (CoolDownType)asset.GetParamInt(0);
			Duration = asset.GetParamFloat(0);
		}
		
		public override SkillBehaviourAsset MakeAsset (SkillBehaviourAsset asset)
		{
			asset.SetParamInt(0, (int)CDType);
			asset.SetParamFloat(0, Duration);
			return base.MakeAsset(asset);
		}
		
		public override void DoPerform ()
		{
			base.DoPerform ();
			//add cool down when it deal 
			int cdv = ParentSkill.Id;
			// A related skill id above 0 takes the cooldown: with Id 10 and RelatedSkillId 7, the
			// cooldown is keyed to 7.
			if (ParentSkill.RelatedSkillId > 0)
			{
				cdv = ParentSkill.RelatedSkillId;
			}
			ParentSkill.Caster.CoolDowns.AddCoolDown(CDType, cdv, Duration, null);
			//callback
			TriggerBehaviourFinishEvent();
		}
	}
}
