/*
 * A scene component that places monsters within radius of its own position and gives them the
 * normal monster AI. It registers with MonsterSpawnerManager on Start and removes itself on
 * destroy. Spawn(MonsterGroup) runs a coroutine job that spawns each monster id a tenth of a
 * second apart and then increments SpawnedCount. The manager also reads and raises SpawnedCount to
 * balance its picks. Each spawned position is kept for five seconds and drawn as a gizmo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameSystem;

[RequireComponent(typeof(BoxCollider))]
public class MonsterSpawner : MonoBehaviour {

    public int Id;
    public float radius = 15;
    /// <summary>
    /// Raised by finished group spawns and by the manager's picks; Reset sets it back to zero.
    /// </summary>
    public int SpawnedCount { get; set; }

    List<Vector3> _spawnedPoses;
    List<Vector3> SpawnedPoses
    {
        get
        {
            if (_spawnedPoses == null)
            {
                _spawnedPoses = new List<Vector3>();
            }
            return _spawnedPoses;
        }
    }

    PathGrid _grid;
    public PathGrid MapGrid
    {
        get
        {
            if(_grid == null)
            {
                // An object tagged Grid is reused if one exists. Otherwise a fresh 400x400 grid
                // with node radius 0.5 is built at once, giving 400 by 400 nodes.
                var go = GameObject.FindGameObjectWithTag("Grid");
                if (go)
                {
                    _grid = go.GetComponent<PathGrid>();
                }
                else
                {
                    go = new GameObject();
                    _grid = go.AddComponent<PathGrid>();
                    _grid.nodeRadius = 0.5f;
                    _grid.gridSize = new Vector2(400, 400);
                    _grid.walkableMask = 1 << LayerMask.NameToLayer("Walkable");
                    _grid.unwalkableMask = 1 << LayerMask.NameToLayer("Unwalkable");
                    _grid.CreateGrid(true);
                }
            }
            return _grid;
        }
    }

	void Start () {
        MonsterSpawnerManager.Instance.AddMonsterSpawner(this);
	}
	
    private void OnDestroy()
    {
        // Uses the non-creating accessor, so destroying a spawner after the manager's Release does
        // not build a new manager.
        if (MonsterSpawnerManager.instance != null)
        {
            MonsterSpawnerManager.instance.RemoveMonsterSpawner(this);
        }
    }

    Utility.JobSystem.Job spawnJob;
    public void StopSpawnning()
    {
        if(spawnJob != null)
        {
            spawnJob.KillJob();
            spawnJob = null;
        }
    }

    public void Spawn(Character chara)
    {
        if (chara == null) return;
        if (chara.OwnerActor == null) return;
        var pos = GetRandomPos();

        var actor = chara.OwnerActor;
        // Navigation is disabled before the actor is moved and, unlike the list overload, is not
        // started again here.
        actor.aiNaviAgent.Disable();
        actor.transform.position = pos;
        actor.SpawnPosition = pos;
    }

    public void Spawn(List<Monster> monsters)
    {
        if (monsters == null) return;
        for (int i = 0; i < monsters.Count;++i)
        {
            var pos = GetRandomPos();

            var mon = monsters[i];
            var actor = mon.OwnerActor;
            actor.aiNaviAgent.Disable();
            actor.transform.position = pos;
            // Navigation restarts with this spawner only after the actor is placed.
            actor.aiNaviAgent.StartNavigation(this);
            actor.SpawnPosition = pos;

            mon.ActorAlignment = Alignment.Monster;
            mon.SetAI("AI_MonsterNormal");
            mon.AI.Run();
            var ai = (mon.AI as AISystem.AI_Normal);
            ai.AutoCastSkill = true;

            SpawnedPoses.Add(pos);
        }
    }

    public void Spawn(MonsterGroup group)
    {
        // Starting a new group cancels any group spawn still in progress, and that group's
        // remaining ids are not spawned.
        if (spawnJob != null)
        {
            spawnJob.KillJob();
        }

        spawnJob = Utility.JobSystem.Job.Make(SpawnMonsterJob(group));
    }

    IEnumerator SpawnMonsterJob(MonsterGroup group)
    {
        for (int i = 0; i < group.MonsterIds.Count;++i)
        {
            SpawnActor(group.MonsterIds[i], false);
            yield return new WaitForSeconds(0.1f);
        }

        // Reached only when every id has been spawned, so a killed job does not add to the count.
        SpawnedCount += 1;
        spawnJob = null;
    }

    /// <summary>
    /// The returned position is an empty position near this spawner, flattened to y = 0.
    /// </summary>
    public Vector3 GetRandomPos()  {
        Vector3 pos = transform.position;
        pos = ActorManager.Instance.GetEmptyPosition(pos, radius);
        pos.y = 0;
        return pos;
    }

    public Actor SpawnActor(int monId, bool isBoss)
    {
        // Each call starts its own five-second gizmo job. The first of these jobs to finish hides
        // and clears all recorded positions.
        Utility.JobSystem.Job.Make(DebugJob());

        var actor = ActorManager.Instance.CreateMonster(monId,isBoss , Alignment.Monster);
        // A failed creation is logged with the id and returns null without placing anything.
        if (actor == null)
        {
            Debug.Log("Spawn monster fail! Id=" + monId);
            return null;
        }
        Vector3 pos = transform.position;
        pos.y = 0;
        // A boss stands at the spawner's own position flattened to y = 0, while other monsters get
        // a random empty spot.
        if (!isBoss)
        {
            pos = GetRandomPos();
        }

        actor.transform.position = pos;
        actor.aiNaviAgent.StartNavigation(this);
        actor.SpawnPosition = pos;

        actor.Chara.ActorAlignment = Alignment.Monster;
        actor.Chara.SetAI("AI_MonsterNormal");
        actor.Chara.AI.Run();
        var ai = (actor.Chara.AI as AISystem.AI_Normal);
        ai.AutoCastSkill = true;

        SpawnedPoses.Add(pos);

        return actor;
    }

    bool isActive;
    IEnumerator DebugJob()
    {
        isActive = true;
        yield return new WaitForSeconds(5.0f);
        isActive = false;
        SpawnedPoses.Clear();
    }

    private void OnDrawGizmos()
    {
        if (isActive)
        {
            Gizmos.color = Color.green;
            foreach (var pos in SpawnedPoses)
            {
                Gizmos.DrawSphere(pos, 0.5f);
            }
        }
        else
        {
            Gizmos.color = Color.white;
        }

        // The radius outline is always drawn: green while a spawn window is active, white
        // otherwise.
        Gizmos.DrawWireSphere(transform.position, radius);
    }

    public void Reset()
    {
        SpawnedCount = 0;
    }
}
