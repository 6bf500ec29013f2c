/*
 * Marks a place where the player actor is spawned. Each instance registers with the shared spawner
 * manager on Start and unregisters when destroyed. SpawnPlayer fetches or creates the player
 * actor, moves it to a free spot within radius of this object, restores its health and moves the
 * camera to it. MapGrid lazily finds or builds a path grid.
 */
using UnityEngine;
using GameSystem;

public class PlayerSpawner : MonoBehaviour
{
	public int Id;
    private PathGrid _grid;
    public float radius = 15f;
    public PathGrid MapGrid
    {
        get
        {
            // The grid is cached after the first lookup; if no object is tagged Grid, a new 400 by
            // 400 grid with 0.5 node radius is built from the Walkable and Unwalkable layers.
            if (_grid== null)
            {
                GameObject go = GameObject.FindGameObjectWithTag("Grid");
                if(go)
                {
                    _grid = go.GetComponent<PathGrid>();
                }
                else
                {
                    go = new GameObject();
                    _grid = go.AddComponent<PathGrid>();
                    _grid.nodeRadius = 0.5f;
                    _grid.gridSize = new Vector2(400f, 400f);
                    _grid.walkableMask=1<<LayerMask.NameToLayer("Walkable");
                    _grid.unwalkableMask=1<<LayerMask.NameToLayer("Unwalkable");
                    _grid.CreateGrid(true);
                }

            }

            return _grid;
        }
    }
    void Start()
    {
        PlayerSpawnerManager.Instance.AddPlayerSpawner(this);
    }

    void OnDestroy()
    {
        // Uses the accessor that never creates a manager, so destroying a spawner cannot bring a
        // new manager into existence.
        if (PlayerSpawnerManager.instance != null)
            PlayerSpawnerManager.instance.RemovePlayerSpawner(this);
    }

    public Actor SpawnPlayer()
    {
        GameDebug.BeginSample("SpawnPlayer");

        Actor player = ActorManager.Instance.GetOrCreatePlayerActor();
        Vector3 position = Vector3.zero;
        player.aiNaviAgent.Stop(this, true);
        position = ActorManager.Instance.GetEmptyPosition(this.transform.position, radius);
        // Height is forced to zero whatever the spawner's own height, and that same point is kept
        // as the actor's SpawnPosition.
        position.y = 0f;
        player.transform.position = position;
        player.SpawnPosition = position;
        player.Chara.ActorAlignment = Alignment.Player;
        player.EnableGravity();
        ActorVital stat = player.Chara.Stats.GetStat<ActorVital>(ActorStatType.Health);
        stat.SetToMax();
        CameraManager.Instance.Teleport(player.transform);

        GameDebug.EndSample();

        return player;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, radius);
    }
}
