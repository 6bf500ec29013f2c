/*
 * Initializes the sky-tower level when its animator state is entered.
 */
using UnityEngine;
using GameSystem;

public class SBSkyTowerInitLevel : StateMachineBehaviour
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{

		base.OnStateEnter (animator, stateInfo, layerIndex);
		GameModeSkyTower.Instance.InitLevel();

	}

}
