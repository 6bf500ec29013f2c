/*
 * Stun state. On entry it halts the character's AI, any skill being cast and its navigation agent,
 * and starts the stun animation. On exit it undoes these, unless a Stun state is still present.
 */
namespace GameSystem
{
	using UnityEngine;
	
	public class StunState : CharacterState
	{
		public StunState ()
		{
		}
		
		#region implemented abstract members of CharacterState
		
		public override CharacterStateType StateType {
			get {
				return CharacterStateType.Stun;
			}
		}

		
		public override void BeginState ()
		{
			base.BeginState ();
			if (ParentChara.AI != null) {
				ParentChara.AI.Stop ();
			}

			if (ParentChara.CurrentSkill != null) {
				ParentChara.CurrentSkill.StopCastNextFrame ();
			}

			if (ParentChara.OwnerActor != null) {
				ParentChara.OwnerActor.aiNaviAgent.Disable();
			}

			ParentChara.AnimationMgr.Stun (true);
		}
		
		public override void EndState ()
		{
			base.EndState ();

			// While any Stun state remains on the character, restoring the AI, navigation and
			// animation is skipped.
			if (ParentChara.CharaStates.HasState(StateType)) {
				return;
			}

			if (ParentChara.AI != null) {
				ParentChara.AI.Reset ();
				ParentChara.AI.Run ();
			}

			if (ParentChara.OwnerActor != null) {
				ParentChara.OwnerActor.aiNaviAgent.Enable();
			}

			ParentChara.AnimationMgr.Stun (false);
		}
		#endregion
	}
}
