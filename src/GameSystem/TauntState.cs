/*
 * Taunt state. On entry, a living source character replaces the AI's target; a dead or missing
 * source leaves the target unchanged.
 */
namespace GameSystem
{
	using UnityEngine;
	
	public class TauntState : CharacterState
	{
		public TauntState ()
		{
		}
		
		#region implemented abstract members of CharacterState
		
		public override CharacterStateType StateType {
			get {
				return CharacterStateType.Taunt;
			}
		}
		
		public override void BeginState ()
		{
			base.BeginState ();

			if (SourceChara != null && !SourceChara.IsDead()) {
				ParentChara.AI.ResetTarget ();
				ParentChara.AI.Target = SourceChara;
			}
		}
		#endregion
	}
}
