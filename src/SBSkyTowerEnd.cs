/*
 * Calls the sky-tower mode's GameEnd when the end state is entered.
 */
using UnityEngine;
using GameSystem;

public class SBSkyTowerEnd : StateMachineBehaviour
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		base.OnStateEnter (animator, stateInfo, layerIndex);
		GameModeSkyTower.Instance.GameEnd();
	}
}
