/*
 * Moves a character across the NavMesh in one of two modes, chosen by the static useNavMeshAgent
 * flag: it either hands the work to a Unity NavMeshAgent, or it computes a NavMeshPath itself,
 * copies the corners into WayPoints and steers actor.Movement along them in Update. Every
 * targeting call (a Transform, a point behind one, a free spot around an actor, a random patrol
 * point) ends in SetTarget(Vector3, bool), which either sets the agent destination or rebuilds
 * WayPoints. Stop records who stopped the agent in StopSources, and Resume restarts it only once
 * that list is empty, unless forced. Tuning properties read and write the NavMeshAgent in agent
 * mode and private fields otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Utility.JobSystem;

public class AINaviationAgent : MonoBehaviour
{
    /// <summary>
    /// When true, Init attaches a pooled obstacle object to every agent it initialises.
    /// </summary>
    public static bool generateObstacle = true;
    public bool DebugDrawPath = false;
    GameObject _obstacle;
    Transform _target;
    /// <summary>
    /// Last requested destination, stored raw rather than snapped to the NavMesh; FixedUpdate uses
    /// it for the gotoAround check and OnDrawGizmos draws it.
    /// </summary>
    Vector3 destPos;
    NavMeshPath _nvPath;
    //手動経路生成用
    List<Vector3> _wayPoints;
    
    /// <summary>
    /// Kept apart from NavMeshAgent.enabled so that the manual waypoint mode also has an on/off
    /// state.
    /// </summary>
    bool _agentEnabled = false;


    /// <summary>
    /// These fields back the tuning properties when useNavMeshAgent is false.
    /// </summary>
    float _stoppingDistance = 0.5f;
    float _radius = 0.5f;
    float _height = 2f;
    float _moveSpeed = 5f;

    public bool gotoAround = false;//周囲に移動してきたフラグ

    /// <summary>
    /// Non-null while RebindNaviMeshJob is running, so MoveToNavimesh starts at most one rebind at
    /// a time.
    /// </summary>
    Job rebindJob;

    /// <summary>
    /// Read only by StartNavigation; when true, that method does not enable the agent.
    /// </summary>
    bool useGrid;
    
    /// <summary>
    /// Shared by all agents and read on every property access, so changing it switches each getter
    /// between the NavMeshAgent and the private fields.
    /// </summary>
    public static bool useNavMeshAgent = false;
    /// <summary>
    /// Only one of the two stores is written, so a value set in one mode does not carry over if
    /// useNavMeshAgent changes.
    /// </summary>
    public float StoppingDistance
    {
        get
        {
            if(useNavMeshAgent)
            {
                return agent.stoppingDistance;
            }
            else
            {
                return _stoppingDistance;
            }
        }
        set
        {
            if (useNavMeshAgent)
            {
                agent.stoppingDistance = value;
            }
            else
            {
                _stoppingDistance = value;
            }
        }
    }

    public float Radius
    {
        get
        {
            if (useNavMeshAgent)
            {
                return agent.radius;
            }
            else
            {
                return _radius;
            }
        }
        // In both modes the CharacterController radius is also set, so Init must have fetched
        // charCtrl before this setter runs.
        set
        {
            if (useNavMeshAgent)
            {
                agent.radius = value;
            }
            else
            {
                _radius = value;
            }
            charCtrl.radius = value;
        }
    }

    public float Height
    {
        get
        {
            if (useNavMeshAgent)
            {
                return agent.height;
            }
            else
            {
                return _height;
            }
        }
        // Unlike StoppingDistance and Radius, _height is written in both modes; MoveSpeed works
        // the same way.
        set
        {
            if (useNavMeshAgent)
            {
                agent.height = value;
            }
            _height = value;
        }
    }
    public float MoveSpeed
    {
        get
        {
            if (useNavMeshAgent)
            {
                return agent.speed;
            }
            else
            {
                return _moveSpeed;
            }
        }
        set
        {
            if (useNavMeshAgent)
            {
                agent.speed = value;
            }
            _moveSpeed = value;
        }
    }
    public NavMeshPath NVPath
    {
        get
        {
            if (_nvPath == null)
            {
                _nvPath = new NavMeshPath();
            }
            return _nvPath;
        }
    }

    public bool AgentEnabled
    {
        get
        {
            return _agentEnabled;
        }
        set
        {
            // The setter acts only on a real change, so setting the current value again does not
            // touch the NavMeshAgent.
            if (_agentEnabled != value)
            {
                _agentEnabled = value;
                if (useNavMeshAgent)
                {
                    if (agent != null)
                        agent.enabled = value;
                }
                else
                {
                    //NavMeshAgentが何故か動き出すので強制感
                    if (agent != null)
                        agent.enabled = false;
                }
            }
        }
    }
    public Transform target
    {
        get
        {
            return _target;
        }
        set
        {
            if (_target != value)
            {
                _target = value;
            }
        }
    }
    public List<Vector3> WayPoints
    {
        get
        {
            if (_wayPoints == null)
            {
                _wayPoints = new List<Vector3>();
            }
            return _wayPoints;
        }
    }
    GameObject Obstacle
    {
        get
        {
            return _obstacle;
        }
        set
        {
            _obstacle = value;
        }
    }
    List<object> _stopSources;
    public List<object> StopSources
    {
        get
        {
            if (_stopSources == null)
            {
                _stopSources = new List<object>();
            }
            return _stopSources;
        }
    }
    GameSystem.Actor _actor;
    public GameSystem.Actor actor
    {
        get
        {
            if (_actor == null)
            {
                _actor = gameObject.GetComponent<GameSystem.Actor>();
            }
            return _actor;
        }
    }
    GameSystem.Character _chara;
    public GameSystem.Character Chara
    {
        get
        {
            // On the first read the character is taken from the actor and callbacks are bound; the
            // setter unbinds from the old character before binding to the new one.
            if (_chara == null)
            {
                _chara = actor.Chara;
                BindCallbacks();
            }

            return _chara;
        }
        set
        {
            if (_chara != value)
            {
                UnbindCallbacks();
                _chara = value;
                BindCallbacks();
            }
        }
    }

    NavMeshAgent _agent;
    /// <summary>
    /// Returns null in manual mode, so callers that test agent != null do nothing there; in agent
    /// mode, reading it adds a NavMeshAgent component if the object has none.
    /// </summary>
    public NavMeshAgent agent
    {
        get
        {
            if (!useNavMeshAgent)
            {
                return null;
            }
            else if (_agent == null)
            {
                _agent = GetComponent<NavMeshAgent>();
                if (_agent == null)
                {
                    _agent = gameObject.AddComponent<NavMeshAgent>();
                }
            }
            return _agent;
        }
    }

    CharacterMovement charMove;
    CharacterController charCtrl;

    /// <summary>
    /// Caches the movement components and picks a radius by character kind: 0.8 for a Player, 1 for
    /// actors with SizeScale above 1, and 0.5 otherwise.
    /// </summary>
    public void Init()
    {
        if (charMove == null)
        {
            charMove = GetComponent<CharacterMovement>();
        }
        if (charCtrl == null)
        {
            charCtrl = GetComponent<CharacterController>();
        }

        if (charMove != null)
        {
            if (Chara is GameSystem.Player)
            {
                Radius = 0.8f;
            }
            else if (actor.SizeScale > 1f)
            {
                Radius = 1f;
            }
            else
            {
                Radius = 0.5f;
            }
            if (useNavMeshAgent)
            {
                agent.acceleration = 70f;
                // Speed and turn rate are copied from CharacterMovement, so later changes there do
                // not reach the agent.
                agent.speed = charMove.moveSpeed;
                agent.angularSpeed = charMove.turnSpeed;
                agent.baseOffset = 0f;
                agent.autoBraking = false;
            }
            StoppingDistance = 0.5f;

        }
        if (generateObstacle)
        {
            GenerateObstacle();
        }

        // In agent mode AgentEnabled stays false here, and Enable, Resume or StartNavigation turns
        // it on later.
        if (!useNavMeshAgent)
        {
            AgentEnabled = true;
        }

    }

    /*
     NavMeshAgentとCharacterControllerの強制力が何故か強くて
     NavMeshの床から外れてAgentが変に宙に浮く事がある
     */
    private void FixedUpdate()
    {
        // Runs only in agent mode. gotoAround is cleared when the distance to destPos is within
        // 0.5 of StoppingDistance or the steering velocity has almost stopped; with
        // StoppingDistance 0.5, distances from 0 to 1.0 qualify.
        if (useNavMeshAgent)
        {
            MoveToNavimesh();
            //周辺移動フラグが立ってたら、stoppingDistanceになるかdesiredVelocityが十分に小さくなったら
            if (gotoAround)
            {
                float dist = Vector3.Distance(transform.position, destPos);
                if (Mathf.Abs(dist - StoppingDistance) <= 0.5f || agent.desiredVelocity.magnitude <= 0.1f)
                {
                    gotoAround = false;
                }
            }
        }
    }

    void BindCallbacks()
    {
    }
    void UnbindCallbacks()
    {
    }

    public float GetTargetDistance()
    {
        // Needs a non-null target.
        return Vector3.Distance(transform.position, target.position);
    }



    /// <summary>
    /// Restarts a stopped agent with force, which drops every stop source. With hasTarget false the
    /// followed transform is cleared, so UpdateMovement does not keep re-pathing toward it.
    /// </summary>
    public void SetTarget(Vector3 pos, bool hasTarget = true)
    {
        if (!IsMoving())
        {
            Resume(null, true);
        }
        if (!hasTarget)
        {
            target = null;
        }
        NavMeshHit hit;

        if (useNavMeshAgent)
        {
            agent.SetDestination(pos);
        }
        else
        {
            AgentEnabled = true;
            if (WayPoints.Count > 0)
            {
                WayPoints.Clear();
            }

            Vector3 startPoint = pos;
            Vector3 endPoint = pos;
            // Both ends are snapped to the NavMesh, trying a 2 m search first and then 20 m,
            // because CalculatePath needs points on the mesh.
            if (NavMesh.SamplePosition(transform.position, out hit, 2f, NavMesh.AllAreas))
            {
                startPoint = hit.position;
            }
            else if (NavMesh.SamplePosition(transform.position, out hit, 20f, NavMesh.AllAreas))
            {
                startPoint = hit.position;
            }
            //移動目標地点がNavMesh上にない時は、NavMesh上の一番近い場所に補正する
            if (NavMesh.SamplePosition(pos, out hit, 2f, NavMesh.AllAreas))
            {
                endPoint = hit.position;
            }
            else if (NavMesh.SamplePosition(pos, out hit, 20f, NavMesh.AllAreas))
            {
                endPoint = hit.position;
            }

            var ret = NavMesh.CalculatePath(startPoint, endPoint, NavMesh.AllAreas, NVPath);

            for (var i = 0; i < NVPath.corners.Length; i++)
            {
                WayPoints.Add(NVPath.corners[i]);
            }

            //経路が取れなかった場合、目的地を経路に加える
            if (!ret || WayPoints.Count <= 1)
            {
                WayPoints.Add(endPoint);
            }

            //NVPathの最後の経路から、目的地への補正がある場合、経路に加える
            if (WayPoints.Count > 0)
            {
                var lastElement = WayPoints[WayPoints.Count - 1];
                if (Vector3.Distance(lastElement, endPoint) > 1f)
                {
                    WayPoints.Add(endPoint);
                }
            }
        }
        destPos = pos;
    }

    /// <summary>
    /// A null transform counts as a stop caused by this component, and the next SetTarget(Vector3)
    /// clears that stop by force-resuming.
    /// </summary>
    public void SetTarget(Transform tgt)
    {
        target = tgt;
        if (target != null)
        {
            SetTarget(tgt.position);
        }
        else
        {
            Stop(this);
        }
        gotoAround = false;
    }

    /// <summary>
    /// Aims Radius*2 behind the target along its facing. Example: Radius 0.5, target at the origin
    /// facing +Z gives (0,0,-1).
    /// </summary>
    public void SetTargetBack(Transform tgt)
    {
        target = tgt;
        if (target != null)
        {
            //ターゲットの後ろに動く
            Vector3 backPos = tgt.transform.position - tgt.forward.normalized * Radius * 2f;
            SetTarget(backPos);
        }
        else
        {
            Stop(this);
        }
        gotoAround = false;
    }

    public Vector3 GetDestination()
    {
        // In manual mode this is the last waypoint, or the agent's own position when no path
        // exists.
        if (useNavMeshAgent)
        {
            return agent.destination;
        }
        else
        {
            if (WayPoints.Count > 0)
            {
                return WayPoints[WayPoints.Count - 1];
            }
            return transform.position;
        }
    }

    /// <summary>
    /// Returns true if the agent is at the end of the path
    /// </summary>
    /// <returns></returns>
    public bool HasReachedDestination()
    {
        if (useNavMeshAgent)
        {

            // In agent mode a calculated, complete path counts as reached once the remaining
            // distance is within the stopping distance.
            if (!agent.pathPending && agent.pathStatus == NavMeshPathStatus.PathComplete && GetRemainingDistance() <= StoppingDistance)
            {
                return true;
            }
            return GetRemainingDistance() <= StoppingDistance;
        }
        else
        {
            // In manual mode, no waypoints means arrived; otherwise the test is strictly closer
            // than StoppingDistance to the last waypoint.
            if (WayPoints.Count == 0)
            {
                return true;
            }
            float distance = Vector3.Distance(transform.position, WayPoints[WayPoints.Count - 1]);
            return distance < StoppingDistance;
        }
    }

    /// <summary>
    /// Returns true if the agent is currently moving
    /// </summary>
    /// <returns></returns>
    public bool IsMoving()
    {
        // In agent mode, a pending path counts as moving; otherwise the agent must steer faster
        // than 1 and still be farther away than StoppingDistance.
        if (useNavMeshAgent)
        {
            if (agent.pathPending)
            {
                // the path has not yet completed calculation
                return true;
            }

            Vector3 velocity = agent.desiredVelocity; // this is what they are steering towards
            if (velocity.magnitude > 1f && agent.remainingDistance > StoppingDistance)
            {
                //ブリンクしてる時は、velocityが大きすぎてここで反応するっっぽい
                return true;
            }
        }
        else
        {
            //移動を止めても、waypointsは残る。なので、移動量で判定
            if (actor.Movement.Velocity.magnitude == 0f)
            {
                return false;
            }

            if (WayPoints.Count > 0)
            {
                return true;
            }
        }
        return false;
    }

    public float GetRemainingDistance()
    {
        // Reading agent requires agent mode; an inactive agent reports 0.
        if (agent.isActiveAndEnabled)
        {
            return agent.remainingDistance;
        }
        return 0f;
    }
    public float GetDestinationDistance()
    {
        // Uses agent.destination, so it is only meaningful in agent mode.
        return Vector3.Distance(transform.position, agent.destination);
    }


    /// <summary>
    /// ターゲットの周囲でNavMesh上の拠点を探して、周囲に移動するようにする
    /// </summary>
    /// <param name="tgt"></param>
    /// <returns></returns>
    public bool SetTargetAround(GameSystem.Actor tgt)
    {
        // Looks for a free NavMesh spot beside the target actor. It starts on the side facing this
        // agent, at 1.5 times the two radii summed; with radii 0.5 and 0.5 that is 1.5 m from the
        // target.
        if (useNavMeshAgent && ! agent.isOnNavMesh)
        {
            return false;
        }
        target = tgt.transform;

        Vector3 orgPos = target.transform.position - transform.position;
        orgPos.y = 0f;
        orgPos.Normalize();
        orgPos = -orgPos;
        float distToMove = (tgt.aiNaviAgent.Radius+Radius)*1.5f;

        Vector3 tgtPos = target.position + orgPos * distToMove;
        bool success = false;
        int dist = 1;
        // Up to 99 candidates are tried. A candidate is rejected if another character is within
        // Radius*2, if it lies under 1 m from this actor, or if it is more than 2 m from the
        // NavMesh. After each rejection, the next candidate is rotated 45*i degrees around the
        // target.
        for (int i = 0; i < 99; i++)
        {
            // Integer division sets the ring: i 0–8 uses 1x the distance, i 9–17 uses 2x, up to
            // 11x at i 98.
            dist = 1+i/9;

            //他キャラ,障害物がすでにその位置にいるかどうか
            List<GameSystem.Character> checkChr = GameSystem.ActorManager.Instance.CheckSphereCharacter(actor.Chara, tgtPos, Radius * 2f);
            if (checkChr.Count > 0)
            {
                //すでにターゲットの周りに誰かいるなら、別の場所に
                var moveVal = Quaternion.AngleAxis(45 * i, Vector3.up) * orgPos;

                tgtPos = target.position + (moveVal * distToMove * dist);
            }
            //余りに 近すぎる場合も、できる限り離れる
            else if (Vector3.Distance(actor.transform.position, tgtPos) < 1f)
            {
                var moveVal = Quaternion.AngleAxis(45 * i, Vector3.up) * orgPos;
                tgtPos = target.position + (moveVal * distToMove * dist);
            }
            else
            {
                NavMeshHit hit;
                //NavMesh上に存在するかどうか
                if (!NavMesh.SamplePosition(tgtPos, out hit, 2f, NavMesh.AllAreas))
                {
                    var moveVal = Quaternion.AngleAxis(45 * i, Vector3.up) * orgPos;
                    tgtPos = target.position + (moveVal * distToMove * dist);
                }
                else
                {
                    success = true;
                    break;
                }
            }
        }
        // On failure, target stays set to the actor's transform and gotoAround is not raised.
        if (!success)
        {
            return false;
        }
        gotoAround = true;
        destPos = tgtPos;
        //WayPointsを生成するだけでTargetを指定しない
        SetTarget(tgtPos, false);
        return true;
    }

    //NavMesh上にいるか
    public bool IsOnNavMesh()
    {
        NavMeshHit hit;
        // The search radius is twice Height, which is 4 m at the default height of 2.
        if (NavMesh.SamplePosition(transform.position, out hit, Height * 2f, NavMesh.AllAreas))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// NavMeshに乗っていない時に、乗った地点で逆に動けなくなるのを防ぐ
    /// </summary>
    public void MoveToNavimesh()
    {
        // Called from FixedUpdate in agent mode. An agent that is off the mesh is moved onto the
        // nearest mesh point within 2 m, then its NavMeshAgent is switched off and on so that it
        // re-attaches.
        if (! agent.isActiveAndEnabled)
        {
            return;
        }
        NavMeshHit hit;
        //NavMesh上にいない場合は、近くのNavMesh上に移動してAgentを再設定する
        if (!agent.isOnNavMesh)
        {
            if (NavMesh.SamplePosition(transform.position, out hit, 2f, NavMesh.AllAreas))
            {
                transform.position = hit.position;
            }
            if (rebindJob == null)
            {
                rebindJob = Job.Make(RebindNaviMeshJob());
            }

        }
    }
    /// <summary>
    /// Disables the agent, waits one frame, re-enables it, then clears the handle so that a later
    /// off-mesh event can start another rebind.
    /// </summary>
    IEnumerator RebindNaviMeshJob()
    {
        AgentEnabled = false;
        yield return null;
        AgentEnabled = true;
        rebindJob = null;
    }

    /// <summary>
    /// Drops every stop source before enabling, so earlier Stop calls no longer hold the agent.
    /// </summary>
    public void ResetAndStart()
    {
        Chara = actor.Chara;
        StopSources.Clear();
        Enable();
    }

    /// <summary>
    /// Enables only in agent mode, because agent is null otherwise, and only when useGrid is false;
    /// sender is not used.
    /// </summary>
    public void StartNavigation(object sender)
    {
        Chara = actor.Chara;
        if (!useGrid && agent != null)
        {
            Enable();
        }
    }

    /// <summary>
    /// A non-null sender is recorded once, so movement stays blocked until Resume is called with
    /// that same object or forced. With disable true, Disable also clears the path in both modes.
    /// </summary>
    public void Stop(object sender = null, bool disable = true)
    {
        GameDebug.BeginSample("AINaviationAgent.Stop");
        target = null;
        if (useNavMeshAgent)
        {
            if (agent != null
                && agent.isOnNavMesh
                && agent.isActiveAndEnabled)
            {
                agent.Stop();
                actor.Chara.AnimationMgr.SetMoveSpeed(0f);
            }
        }
        else
        {
            WayPoints.Clear();
            NVPath.ClearCorners();
        }
        actor.Movement.Stop();
        if (disable)
        {
            Disable();
        }

        if (sender != null && !StopSources.Contains(sender))
        {
            StopSources.Add(sender);
        }
        gotoAround = false;
        GameDebug.EndSample();
    }

    public void Disable()
    {
        AgentEnabled = false;
        WayPoints.Clear();
        // Clears the path and zeroes the animation move speed in both modes, so the character
        // stops visually as well.
        NVPath.ClearCorners();
        actor.Movement.Stop();
        actor.Chara.AnimationMgr.SetMoveSpeed(0f);
    }

    public void Enable()
    {
        AgentEnabled = true;
    }


    /// <summary>
    /// Reuses an existing obstacle and attaches it at the agent's local origin, so it moves with
    /// the character.
    /// </summary>
    public void GenerateObstacle()
    {
        if (Obstacle == null)
        {
            //残骸を作る。ひとまずダミー障害物
            Obstacle = ObjectPool.GetPooledObject("DummyObstacle");
        }
        Obstacle.transform.SetParent(transform);
        Obstacle.transform.localPosition = Vector3.zero;
    }
    public void RemoveObstacle()
    {
        if (Obstacle != null)
        {
            // The obstacle goes back to the pool instead of being destroyed.
            ObjectPool.ReturnObjectToPool(Obstacle);
            Obstacle = null;
        }
    }

    /// <summary>
    /// Example: Stop(A) then Stop(B); Resume(A) keeps the agent stopped, and Resume(B) enables it.
    /// After the list empties, enabling happens only in agent mode.
    /// </summary>
    public void Resume(object sender, bool forceResume = false)
    {
        if (forceResume)
        {
            StopSources.Clear();
        }
        if (sender != null && StopSources.Contains(sender))
        {
            StopSources.Remove(sender);
        }
        if (StopSources.Count > 0)
        {
            return;
        }
        if (agent != null)
        {
            Enable();
            if (agent.isOnNavMesh)
            {
                agent.Resume();
            }
        }
    }

    /// <summary>
    /// Setting Chara to null unbinds callbacks. The lists are cleared through their backing fields,
    /// so nothing is allocated for collections that were never created.
    /// </summary>
    public void Release()
    {
        GameDebug.BeginSample("AINaviationAgent.Release");
        UnbindCallbacks();
        RemoveObstacle();
        if (rebindJob != null)
        {
            rebindJob.KillJob();
        }
        Chara = null;
        if (_stopSources != null)
        {
            _stopSources.Clear();
        }
        if (_wayPoints != null)
        {
            _wayPoints.Clear();
        }
        if (_nvPath != null)
        {
            _nvPath.ClearCorners();
        }
        GameDebug.EndSample();
    }

    /// <summary>
    /// Tries up to 100 random points in a flat disc around src and returns the first one found
    /// within 2 m of the NavMesh, snapped onto it; if all fail, the last unsnapped point is
    /// returned.
    /// </summary>
    public static Vector3 GetRandomPointAround(Vector3 src, float radius)
    {
        Vector3 target = src;

        for (int i = 0; i < 100; i++)
        {
            Vector2 tgt2 = Random.insideUnitCircle * radius;
            Vector3 tgt3 = new Vector3(tgt2.x, 0, tgt2.y);
            target = src + tgt3;
            NavMeshHit outPoint;
            if (NavMesh.SamplePosition(target, out outPoint, 2f, NavMesh.AllAreas))
            {
                target = outPoint.position;
            }
            else
            {
                continue;
            }
            break;
        }
        return target;
    }
    /// <summary>
    /// 監視対象へ移動する
    /// </summary>
    public void UpdatePatrol()
    {
        float distanceToActor = 0f;
        // This local shadows the destPos field; SetTarget updates the field.
        Vector3 destPos = transform.position;
        Vector3 master = actor.SpawnPosition;
        if (actor.Chara is GameSystem.Pet)
        {
            master = ((GameSystem.Pet)(actor.Chara)).Master.OwnerActor.transform.position;
        }

        if (WayPoints.Count == 0)
        {
            destPos = transform.position;
            distanceToActor = Vector3.Distance(destPos, master);
            if (distanceToActor > 15f)
            {
                //マスターの近くの地形から目的地を作成する
                destPos = GetRandomPointAround(master, 8f);
                SetTarget(destPos,false);
            }
        }

        if (WayPoints.Count == 0 && distanceToActor <= 15f)
        {
            destPos = GetRandomPointAround(transform.position, 5f);
            SetTarget(destPos,false);
        }
    }
    /// <summary>
    /// Leaves StopSources and AgentEnabled as they are, unlike Stop.
    /// </summary>
    public void StopPatrol()
    {
        WayPoints.Clear();
        NVPath.ClearCorners();
        actor.Movement.Stop();
    }

    private void Update()
    {
        // In agent mode UpdateMovement returns at once.
        UpdateMovement();
    }



    /// <summary>
    /// 直線の長さと、点と直線の距離から
    /// 点から直線上の最短距離にある点
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="p0"></param>
    /// <param name="p1"></param>
    /// <returns></returns>
    public static Vector3 ProjectPointOnLine(Vector3 pos,Vector3 p0,Vector3 p1)
    {
        Vector3 destVec = pos - p0;
        Vector3 otherVec = p1 - p0;
        
        if(Vector3.Angle(destVec,otherVec) > 90f)
        {
            return p0;
        }
        Vector3 endDestVec = pos - p1;
        Vector3 endOtherVec = p0 - p1;
        if(Vector3.Angle(endDestVec,endOtherVec) > 90f)
        {
            return p1;
        }
        
        Vector3 armVec = Vector3.Project(destVec,otherVec);
        //armVecに始点を足して、オリジナルの座標に戻す
        armVec = p0 + armVec;
        return armVec;
    }
    /// <summary>
    /// カーソル位置から最も近い移動経路を計算する
    /// </summary>
    /// <returns></returns>
    public static Vector3 GetClosestPosOnPath(Vector3 pos,List<Vector3> path,ref int nodeId)
    {
        if(path.Count == 0)
        {
            nodeId = 0;
            return pos;
        }
        Vector3 finalPos = pos;
        
        Vector3 prePos, postPos;
        int closestAgentNodeIdx = 0;
        // Ties keep the earlier vertex, because the comparison is strict.
        float closestAgentDist = 1000000f;
        //マウスカーソルに一番近い点を割り出す
        float distDiff;
        for(int i=0;i < path.Count;i++)
        {
            distDiff = Vector3.Distance(pos,path[i]);
            if(distDiff < closestAgentDist)
            {
                closestAgentDist = distDiff;
                closestAgentNodeIdx =  i;
            }
        }

        prePos = path[0];
        postPos = path[path.Count-1];
        if(closestAgentNodeIdx > 0)
        {
            prePos = ProjectPointOnLine(pos,path[closestAgentNodeIdx-1],path[closestAgentNodeIdx]);
        }
        //path.Count-1で終点で越しているため、+1先に数列が存在するかどうかをみる
        if(closestAgentNodeIdx < path.Count-1)
        {
            postPos = ProjectPointOnLine(pos,path[closestAgentNodeIdx],path[closestAgentNodeIdx+1]);
        }
        distDiff = Vector3.Distance(pos,prePos);
        finalPos = prePos;
        nodeId = closestAgentNodeIdx-1;
        if(Vector3.Distance(pos,postPos) < distDiff)
        {
            finalPos = postPos;
            nodeId = closestAgentNodeIdx;
        }
        // When both candidates are the same point, such as on a one-point path or at an end
        // vertex, nodeId is the nearest vertex itself.
        if(prePos == postPos)
        {
            nodeId = closestAgentNodeIdx;
        }
        return finalPos;
    }

    /// <summary>
    /// Returns a point lookForward metres along the path from the projection of startPos. finished
    /// is true when the projection lies on the last vertex.
    /// </summary>
    public static Vector3 GetMovePosOnPath(Vector3 startPos,List<Vector3> path, float lookForward,out bool finished)
    {
        Vector3 pos = startPos;
        Vector3 startPathPos,endPathPos,moveDir;
        float lastDist = 0f;
        int closestIdx = 0;
        finished = false;
        Vector3 closestPoint = GetClosestPosOnPath(startPos,path,ref closestIdx);
        if(closestIdx == path.Count-1)
        {
            finished = true;
        }
        float distanceToNextPos = Vector3.Distance(closestPoint,startPos);
        // Vector3.Lerp clamps t to 1, so an agent farther from the path than lookForward is sent
        // straight to closestPoint; at 3 m off the path with lookForward 1, t is 3 and the result
        // is closestPoint.
        if(distanceToNextPos > lookForward)
        {
            //移動はこれで終わり
            return Vector3.Lerp(startPos,closestPoint,distanceToNextPos/lookForward);
        }
        else
        {
            lookForward -= distanceToNextPos;
        }
        
        //現在の移動先からあと何メートル先を調べられるか
        //移動先の各ノードから先が調べられるかをチェック
        for(int i=closestIdx;i < path.Count;i++)
        {
            if(i==closestIdx)
            {
                startPathPos = closestPoint;
            }
            else
            {
                startPathPos = path[i];
            }
            if(i<path.Count-1)
            {
                endPathPos = path[i+1];
                //移動先の後ろに伸ばせる限界値
                lastDist = Vector3.Distance(endPathPos,startPathPos);
                if(lastDist > lookForward)
                {
                    //後ろに伸ばした距離分、移動先を伸ばす
                    moveDir = endPathPos - startPathPos;
                    pos = startPathPos + (moveDir.normalized * lookForward);
                    break;
                }
                else
                {
                    //次の移動先までの残り距離
                    lookForward -= lastDist;
                }
            }
            else
            {
                //移動先を後ろに伸ばして移動させる
                pos = startPathPos;
                break;
            }
        }
        return pos;

    }


    /// <summary>
    /// ナビゲーションによる移動処理
    /// </summary>
    void UpdateMovement()
    {
        if (useNavMeshAgent)
        {
            return;
        }
        if (WayPoints.Count > 0)
        {
            //Targetアクターが移動している場合、WayPointsを都度計算させる必要あり
            if (target != null)
            {
                // Vector3 inequality uses only a tiny tolerance, so any movement of the target
                // rebuilds the whole path through SetTarget(target), which also clears gotoAround.
                if(WayPoints[WayPoints.Count - 1] != target.position)
                {
                    SetTarget(target);
                }
            }
            bool finished = false;
            var moveToPos = GetMovePosOnPath(transform.position, WayPoints,1f,out finished);

            actor.Movement.MoveTo(moveToPos);

            // Either the projection reaching the last vertex or being within StoppingDistance of
            // it ends the walk.
            if (finished || HasReachedDestination())
            {
                WayPoints.Clear();
                NVPath.ClearCorners();
                actor.Movement.Stop();
                gotoAround = false;
            }
        }
        else
        {
            gotoAround = false;
        }
    }
    /// <summary>
    /// NVPath corners are filled only by manual-mode SetTarget, so the path lines appear only in
    /// that mode.
    /// </summary>
    private void OnDrawGizmos()
    {
        //移動先の円
        if (gotoAround)
        {
            Gizmos.color = Color.green;
            Gizmos.DrawSphere(destPos, 0.1f);
        }

        if (DebugDrawPath)
        {
            for (int i = 0; i < NVPath.corners.Length; i++)
            {
                Gizmos.color = Color.red;
                var start = NVPath.corners[i];
                Gizmos.DrawSphere(start, 0.2f);
                if (i + 1 < NVPath.corners.Length)
                {
                    var end = NVPath.corners[i + 1];
                    Gizmos.color = Color.green;
                    Gizmos.DrawLine(start, end);
                }
            }
        }
    }
}
