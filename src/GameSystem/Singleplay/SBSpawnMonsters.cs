/*
 * While its state is active, requests an asynchronous monster spawn near the player each frame
 * that MonsterCount is zero and spawning is enabled both in the mode and in the debug settings.
 */
using UnityEngine;

namespace GameSystem.Singleplay
{
	public class SBSpawnMonsters : StateMachineBehaviour
	{
		public override void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			// Returns while a spawn is still in progress, so frames with a zero count do not start
			// overlapping spawns.
			if(StageManager.Instance.IsSpawnning)
				return;


			int monsterCount = animator.GetInteger("MonsterCount");
			
			if(monsterCount == 0 && GameModeSingleplay.Instance.SpawnMonster
			   && GameDebug.IsSpawnEnenmy)
			{
				Vector3 playerLocation = ActorManager.Instance.player.OwnerActor.transform.position;
				
				MonsterSpawner spawner = MonsterSpawnerManager.Instance.GetRandomNearbySpawner(playerLocation,5);
				
				StageManager.Instance.SpawnMonstersAsync(spawner);
				
			}
		}
	}
}
