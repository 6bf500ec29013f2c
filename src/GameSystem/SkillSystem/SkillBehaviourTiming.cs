using UnityEngine;
using GameSystem.SkillSystem;

//this is a timing behaviour, just run a job to trigger next/start/end timing
namespace GameSystem.SkillSystem
{
	public class SkillBehaviourTiming : SkillBehaviour
	{
		public SkillBehaviourTiming()
		{
		}
		
		/// <summary>
		/// The type is fixed no matter what the setter receives, so the timing class always saves
		/// as SkillBehaviourTiming.
		/// </summary>
		public override SkillBehaviourType Type {
			get{ return SkillBehaviourType.SkillBehaviourTiming; }
			set{base.Type = value;}
		}
		
	}
}
