using UnityEngine;
using GameSystem;

/// <summary>
/// Entering this state starts the tower boss intro.
/// </summary>
public class SBSkyTowerBossShow : StateMachineBehaviour
{
	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		base.OnStateEnter (animator, stateInfo, layerIndex);
		
		//开始播放boss show
		GameModeSkyTower.Instance.FightBoss();
	}
}
