/*
 * Runs sky-tower player setup, which then calls LevelStart, when its state is entered.
 */
using UnityEngine;
using GameSystem;

public class SBSkyTowerInitPlayer : StateMachineBehaviour
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		base.OnStateEnter (animator, stateInfo, layerIndex);
		GameModeSkyTower.Instance.InitPlayer();
	}
}
