/*
 * Moves a CharacterController-driven character once per LateUpdate by applying gravity, optionally
 * turning touch input into a movement vector, estimating velocity from position changes, turning
 * toward a target or the direction of travel, and moving the controller unless the navigation
 * agent is in charge. The `movement` vector is the shared state: UpdateGravity and Jump write its
 * y, while UpdateInput, MoveTo and Stop write its x and z, and UpdateMovement consumes it. Init
 * reads move speed from the actor's MoveSpeed stat, passes it to the navigation agent and
 * subscribes to stat changes so both stay in sync. The controller, navigation agent and actor
 * properties look up their component on first use and add one if none exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class CharacterMovement : MonoBehaviour {
	private Animator _animator;

	/// <summary>
	/// Searches only the direct children, not this object or deeper descendants, and caches the
	/// first Animator found; if none exists it stays null and the search repeats on every access.
	/// </summary>
	public Animator animator{
		get{
			if (_animator == null) {
				for (int i = 0; i < transform.childCount; i++) {
					Transform child = transform.GetChild (i);
					// Each child overwrites the field, so the break is what keeps the first match
					// rather than ending on a later child's null.
					_animator = child.GetComponent<Animator>();
					if (_animator != null) {
						break;
					}
				}
			}
			return _animator;
		}
	}

    private SphereCollider _groundCheck;
    
    /// <summary>
    /// Degrees per second, converted to radians per frame when turning; for example 540 at a 0.02 s
    /// frame allows 10.8 degrees of turn.
    /// </summary>
    public float turnSpeed = 540;
    /// <summary>
    /// Overwritten by the MoveSpeed stat in Init and OnSpeedChangeCallback whenever the actor has a
    /// Chara.
    /// </summary>
    public float moveSpeed = 12;
    public float jumpPower = 30;
    public float gravity = 100;
    public bool enableControll;
    /// <summary>
    /// While true, an active look Target is cleared once the character faces it within 1 degree.
    /// </summary>
    bool lookAutoStop = true;
    /// <summary>
    /// Number of per-frame velocity samples averaged into Velocity.
    /// </summary>
    const int VelocityQueueSize = 3;


    //owner control;
    private CharacterController _charCtrl;
    private AINaviationAgent _agent;

    public CharacterController CharaCtrl
    {
        get
        {
            if (_charCtrl == null)
            {
                _charCtrl = GetComponent<CharacterController>();
                if (_charCtrl == null)
                {
                    _charCtrl = gameObject.AddComponent<CharacterController>();
                }
            }
            return _charCtrl;
        }
    }

    public AINaviationAgent NavAgent
    {
        get
        {
            if(_agent == null)
            {
                _agent = GetComponent<AINaviationAgent>();
                if (_agent == null)
                    _agent = gameObject.AddComponent<AINaviationAgent>();
            }
            return _agent;
        }
    }

    private GameSystem.Actor _actor;
    public GameSystem.Actor actor
    {
        get
        {
            if(_actor == null)
            {
                _actor = GetComponent<GameSystem.Actor>();
                if (_actor == null)
                    _actor = gameObject.AddComponent<GameSystem.Actor>();
            }

            return _actor;
        }
    }

    Vector3 movement;
    private Transform _target;//monster control

    public Transform Target
    {
        get {  return _target; }
        set { _target = value;  }
    }
    private Vector3 _velocity;
    private Vector3 _lastPosition;
    private Queue<Vector3> _velocityQueue;

    public Vector3 LastPosition
    {
        get { return _lastPosition; }
        set { _lastPosition = value; }
    }
    public Queue<Vector3> VelocityQueue
    {
        get
        {
            if(_velocityQueue == null)
            {
                _velocityQueue = new Queue<Vector3>();
            }
            return _velocityQueue;
        }
    }

    public Vector3 Velocity
    {
        get { return _velocity; }
        set { _velocity = value; }
    }

    void Start () {
        Init();
    }

    /// <summary>
    /// Enables the component, and only when the actor has a Chara does it set up the controller,
    /// speed, navigation agent and stat subscription. Each subscription made here or in BindEvents
    /// adds one more invocation of the handler, so each should be paired with one UnbindEvents.
    /// </summary>
    public virtual void Init()
    {
        enabled = true;

        if (actor != null && actor.Chara != null)
        {
            // Puts the capsule centre one unit above the transform's pivot.
            CharaCtrl.center = new Vector3(0, 1, 0);
            GameSystem.ActorStat stat = actor.Chara.Stats.CreateOrGetStat(GameSystem.ActorStatType.MoveSpeed) ;
            moveSpeed = stat.StatValue;

            NavAgent.Init();
            NavAgent.MoveSpeed = moveSpeed;
            // 得到消息
            stat.OnValueChange += OnSpeedChangeCallback;
        }
    }

    /// <summary>
    /// Unlike Init, this does not check actor.Chara, so it needs the Chara to exist.
    /// </summary>
    public void BindEvents()
    {
        GameSystem.ActorStat stat = actor.Chara.Stats.CreateOrGetStat(GameSystem.ActorStatType.MoveSpeed);
        stat.OnValueChange += OnSpeedChangeCallback;
    }
    public void UnbindEvents()
    {
        GameSystem.ActorStat stat = actor.Chara.Stats.CreateOrGetStat(GameSystem.ActorStatType.MoveSpeed);
        stat.OnValueChange -= OnSpeedChangeCallback;
    }
    void LateUpdate () {
        UpdateMovement ();
	}
    /// <summary>
    /// Gravity runs before input so movement.y already includes this frame's fall, and input only
    /// rewrites x and z.
    /// </summary>
    protected virtual void UpdateMovement()
    {
        UpdateGravity();
        if (enableControll)
        {
            UpdateInput();
        }

        Vector3 lookPoint = movement;
        Vector3 velocity = CharaCtrl.velocity;
        velocity.y = 0;

        // A zero deltaTime, for example while time is paused, would divide by zero, so the
        // velocity estimate is left unchanged on such frames.
        if (Time.deltaTime > 0)
        {
            // Velocity is displacement over frame time; moving 0.2 units in 0.02 s gives 10 units
            // per second. LastPosition starts at Vector3.zero unless set, so the first sample is
            // measured from the world origin.
            velocity = (transform.position - LastPosition) / Time.deltaTime;
            LastPosition = transform.position;
            VelocityQueue.Enqueue(velocity);

            // Keeps at most three samples; for example x velocities of 9, 12 and 6 average to 9.
            if (VelocityQueue.Count > VelocityQueueSize)
            {
                VelocityQueue.Dequeue();
            }
            Velocity = Vector3.zero;
            if (VelocityQueue.Count > 0)
            {
                Vector3[] arr = VelocityQueue.ToArray();
                foreach (var v in arr)
                {
                    Velocity += v;
                }
                Velocity /= VelocityQueue.Count;
            }
        }

        if (Target != null)
        {
            // Flattening after normalizing means a target above or below yields a horizontal
            // vector shorter than one, which RotateTowards still uses only for direction.
            lookPoint = (Target.position - transform.position).normalized;
            lookPoint.y = 0;
            // The step is capped at turnSpeed converted to radians times deltaTime, and a
            // magnitude delta of 0 keeps the result at the length of transform.forward.
            Vector3 direction = Vector3.RotateTowards(transform.forward, lookPoint, Mathf.Deg2Rad * turnSpeed * Time.deltaTime, 0);
            transform.rotation = Quaternion.LookRotation(direction);
            // With autoStop false the Target stays set and the character keeps tracking it each
            // frame.
            if (Vector3.Angle(lookPoint, transform.forward) < 1 && lookAutoStop)
            {
                Target = null;
            }
            
        }
        else if(enableControll || !AINaviationAgent.useNavMeshAgent)
        {
            if (movement.x != 0 || movement.z != 0)
            {
                lookPoint.y = 0;
                // Turns toward the measured velocity of this frame rather than the requested
                // movement, so the character faces where it actually moved.
                Vector3 direction = Vector3.RotateTowards(transform.forward, velocity.normalized, Mathf.Deg2Rad * turnSpeed * Time.deltaTime, 0);
                direction.y = 0;
                transform.rotation = Quaternion.LookRotation(direction);
            }
        }
        if (movement.sqrMagnitude > 0)
        {
            // The controller is moved directly only when the static navigation flag is off, the
            // agent is disabled, or the player is in control; Move takes a displacement, hence the
            // deltaTime factor.
            if (!AINaviationAgent.useNavMeshAgent || !NavAgent.AgentEnabled || enableControll)
            {
                CharaCtrl.Move(movement * Time.deltaTime);
            }
        }
        if (animator && animator.gameObject.activeSelf)
        {
            // Under navigation control the averaged Velocity replaces the single-frame sample, so
            // the animation speed changes more smoothly.
            if (useNaviMesh && !enableControll)
            {
                if (NavAgent != null)
                    velocity = Velocity;
            }
            velocity.y = 0;
            // Animation speed is reported only while the agent is enabled.
            if (NavAgent.AgentEnabled)
            {
                actor.Chara.AnimationMgr.SetMoveSpeed(velocity.magnitude);
            }
        }
    }

    /// <summary>
    /// Reads only the first touch: Began stores the origin, Moved compares the current point with
    /// it, and Ended clears both axes. For a swipe from (100,100) to (160,120), x = 60 and y = 20,
    /// so horizontal becomes 1 while vertical keeps its previous value.
    /// </summary>
    protected virtual void UpdateInput()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Began)
            {
                touchOrigin = touch.position;
            }
            else if (touch.phase == TouchPhase.Moved && touchOrigin.x >= 0)
            {
                Vector2 touchEnd = touch.position;
                float x = touchEnd.x - touchOrigin.x;
                float y = touchEnd.y - touchOrigin.y;

                {
                    if (Mathf.Abs(x) > Mathf.Abs(y))
                    {
                        horizontal = x > 0 ? 1 : -1;
                    }
                    else
                    {
                        vertical = y > 0 ? 1 : -1;
                    }
                }
                
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                horizontal = vertical = 0;
            }
            actor.aiNaviAgent.Enable();
        }
        else
        {

            horizontal = vertical = 0;
        }
        // Values within 0.1 of zero count as no input.
        if (Mathf.Abs(horizontal) > 0.1f || Mathf.Abs(vertical) > 0.1f)
        {
            // Camera forward and right are flattened and renormalized so camera pitch does not
            // slow movement. The combined direction is normalized before scaling, so input of 1 on
            // both axes moves at moveSpeed rather than about 1.41 times it.
            Vector3 camF = (Camera.main.transform.forward);
            Vector3 camR = (Camera.main.transform.right);
            camF.y = 0;
            camF.Normalize();
            camR.y = 0;
            camR.Normalize();
            Vector3 moveDir = camF * vertical + camR * horizontal;
            moveDir.Normalize();
            moveDir *= moveSpeed;
            // Only x and z are written, leaving the vertical speed from gravity or Jump intact.
            movement.x = moveDir.x;
            movement.z = moveDir.z;
            
            actor.aiNaviAgent.Enable();
        }
        else
        {             
            movement.x = movement.z = 0;

        }
    }
    public void UpdateInputMobile()
    {
        
    }
    
    bool _grounded;
    /// <summary>
    /// Ignored unless grounded. The agent is disabled so the Move branch in UpdateMovement applies
    /// the upward speed, and UpdateGravity keeps positive y even on the ground frame.
    /// </summary>
    public void Jump(float jumpPower)
    {
        if (!_grounded)
        {
            return;
        }

        NavAgent.Disable();

        movement.y = jumpPower;
        jumped = true;
        _grounded = false;
    }

    /// <summary>
    /// 6.28 radians is about a full turn, so the rotation completes in one call; y is cleared
    /// afterwards so the character stays upright.
    /// </summary>
    public void LookTowardsInstant(Transform target_)
    {
        Vector3 lookPoint = target_.position - transform.position;
        Vector3 direction = Vector3.RotateTowards(transform.forward, lookPoint.normalized, 6.28f, 0);
        direction.y = 0;
        transform.rotation = Quaternion.LookRotation(direction);
    }

    /// <summary>
    /// Clearing the target with null also resets lookAutoStop to true.
    /// </summary>
    public void LookTowards(Transform target_, bool autoStop)
    {
        Target = target_;
        lookAutoStop = autoStop;
        if (target_ == null)
        {
            lookAutoStop = true;
        }
    }
    /// <summary>
    /// Sets a constant horizontal velocity toward the point that persists until Stop or new input;
    /// if the point is directly above or below, Normalize yields zero and no movement results.
    /// </summary>
    public void MoveTo(Vector3 position)
    {
        Vector3 moveDir = position - transform.position;
        moveDir.y = 0;
        moveDir.Normalize();
        moveDir *= moveSpeed;
        movement.x = moveDir.x;
        movement.z = moveDir.z;
    }
    public void Stop()
    {
        movement.x = movement.z = 0;
    }
    public void Release()
    {
        UnbindEvents();
    }

    /// <summary>
    /// Ground is any world height at or below 0.1, not a collision test. In the air, gravity 100 at
    /// a 0.02 s frame subtracts 2 from movement.y per frame; on the ground only downward speed is
    /// cleared, so a fresh jump survives.
    /// </summary>
    protected virtual void UpdateGravity()
    {
        if (transform.position.y <= 0.1f)
        {
            _grounded = true;
        }
        else
        {
            _grounded = false;
        }
        if (!_grounded)
        {
            // 下落状态，计算受重力影响
            movement.y -= gravity * Time.deltaTime;
        }
        else if (movement.y < 0)
        {
            movement.y = 0;
        }
    }
    /// <summary>
    /// Rereads the stat as an ActorAttribute; if it is not one, the lookup gives null and speed
    /// stays unchanged.
    /// </summary>
    void OnSpeedChangeCallback(object sender, System.EventArgs args)
    {
        GameSystem.ActorAttribute attr = actor.Chara.Stats.GetStat<GameSystem.ActorAttribute>(GameSystem.ActorStatType.MoveSpeed);
        if (attr != null)
        {
            moveSpeed = attr.StatValue;
            NavAgent.MoveSpeed = moveSpeed;
        }
    }

    /// <summary>
    /// Persist between frames, so a held touch keeps moving the character after the swipe stops
    /// until the touch ends.
    /// </summary>
    float horizontal;
    float vertical;
    Vector2 touchOrigin;
    private bool jumped;

    private bool useNaviMesh = true;

    /// <summary>
    /// Draws transform.forward at 1.5 units, then a blue line from actor.Center along the flattened
    /// movement with length moveSpeed; reading actor here adds an Actor component if none exists.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.DrawLine(transform.position, transform.position + transform.forward * 1.5f);
        Vector3 dir = movement;
        dir.y = 0;
        dir.Normalize();
        Gizmos.color = Color.blue;
        Gizmos.DrawLine(actor.Center, actor.Center + dir * moveSpeed);
    }
}
