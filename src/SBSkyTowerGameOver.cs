/*
 * State behaviour with no overrides, so entering its state runs nothing here.
 */
using UnityEngine;
using GameSystem;

public class SBSkyTowerGameOver : StateMachineBehaviour
{
	
}
