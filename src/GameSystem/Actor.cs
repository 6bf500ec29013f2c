/*
 * Binds a Character to a scene object and supplies the components and pooled objects it needs on
 * demand: movement, AI animator and navigation, hit effects, shadow, health bar, cast bar and
 * collider. Most getters look for an existing component first, then add one or pull one from
 * ObjectPool, and cache the result. Assigning a new character through Chara links it back to this
 * actor, sets its layer, detaches the health bar and raises OnCharacterSet. Init, which needs a
 * character already set, subscribes to level-change and cast events; Release unsubscribes them
 * before returning pooled objects and clearing the character.
 */
using UnityEngine;
using UnityEngine.AI;
using GameUI;
using GameSystem.SkillSystem;

namespace GameSystem
{
    public class Actor : MonoBehaviour
    {
        /// <summary>
        /// The character this actor presents; assign it through Chara at runtime so the owner link,
        /// layer, health bar reset and OnCharacterSet all happen.
        /// </summary>
        [SerializeField] private Character _character;
        /// <summary>
        /// If nothing is assigned, HelpPoints creates an empty collection on first access.
        /// </summary>
        [SerializeField] private HelpPointCollection _helpPoints;

        private Vector3 _spawnPosition;
        private AIAnimator _aiAnimator;
        private Animator _actorAnimator;
        private AINaviationAgent _aiNaviAgent;
        private CharacterMovement _movement;
        private UIHealthBarNew _healthBar;
        private UISkillSingBarNew _skillSingBar;
        private ShadowOnGround _shadow;
        private HitEffect _hitEffect;
        /// <summary>
        /// Multiplies the navigation agent height in Height; the default of 1 keeps the agent's own
        /// height.
        /// </summary>
        private float _sizeScale = 1.0f;

        private CapsuleCollider _petCollider;
        private AnimationEventHandler _animEventHandler;

        /// <summary>
        /// Uses the handler already on this object, or adds one when it is missing, then caches it
        /// so later reads skip the lookup.
        /// </summary>
        public AnimationEventHandler AnimEventHandler
        {
            get
            {
                if (_animEventHandler == null)
                {
                    _animEventHandler = gameObject.GetComponent<AnimationEventHandler>();

                    if (_animEventHandler == null)
                    {
                        _animEventHandler = gameObject.AddComponent<AnimationEventHandler>();
                    }
                }
                return _animEventHandler;
            }
        }

        /// <summary>
        /// Same find-or-add pattern as AnimEventHandler, so EnableGravity, Look and Init normally
        /// get a usable component.
        /// </summary>
        public CharacterMovement Movement
        {
            get
            {
                if (_movement == null)
                {
                    _movement = gameObject.GetComponent<CharacterMovement>();

                    if (_movement == null)
                    {
                        _movement = gameObject.AddComponent<CharacterMovement>();
                    }
                }
                return _movement;
            }
        }

        /// <summary>
        /// On first use pulls a "CharacterCollision" object from the pool and parents it at this
        /// actor's origin. If the pool returns nothing the property stays null and the next read
        /// tries again. Release returns it to the pool.
        /// </summary>
        public CapsuleCollider PetCollider
        {
            get
            {
                if (_petCollider == null)
                {
                    GameObject go = ObjectPool.GetPooledObject("CharacterCollision");

                    if (go != null)
                    {
                        _petCollider = go.GetComponent<CapsuleCollider>();

                        go.transform.SetParent(transform);
                        go.transform.localPosition = Vector3.zero;
                    }
                }

                return _petCollider;
            }
        }

        public Vector3 SpawnPosition
        {
            get { return _spawnPosition; }
            set { _spawnPosition = value; }
        }

        public float SizeScale
        {
            get { return _sizeScale; }
            set { _sizeScale = value; }
        }

        public Character Chara
        {
            get { return _character; }
            // Only a different, non-null character triggers setup: owner back-link, layer by
            // alignment, Reset, which detaches the health bar, and then OnCharacterSet. Assigning
            // null only clears the field, as Release does.
            set
            {
                if (_character != value)
                {
                    _character = value;

                    if (_character != null)
                    {
                        _character.OwnerActor = this;
                        _character.SetLayerByAlignment ();
                        Reset();
                        if (OnCharacterSet != null)
                        {
                            OnCharacterSet(this, new CharacterEventArgs(_character));
                        }
                    }
                }
            }
        }

        public AIAnimator aiAnimator
        {
            get
            {
                if (_aiAnimator == null)
                {
                    _aiAnimator = gameObject.GetComponent<AIAnimator>();

                    if (_aiAnimator == null)
                    {
                        _aiAnimator = gameObject.AddComponent<AIAnimator>();
                    }
                }
                return _aiAnimator;
            }
        }

        public Animator ActorAnimator
        {
            get
            {
                if (_actorAnimator == null)
                {
                    // Checks only direct children, in order, and keeps the first Animator found;
                    // deeper descendants are not searched. When none is found the field stays null
                    // and the search runs again on the next read.
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        _actorAnimator = transform.GetChild (i).GetComponent<Animator> ();

                        if (_actorAnimator != null)
                            break;
                    }
                }

                return _actorAnimator;
            }
        }

        public AINaviationAgent aiNaviAgent
        {
            get
            {
                if (_aiNaviAgent == null)
                {
                    _aiNaviAgent = GetComponent<AINaviationAgent>();
                    if (_aiNaviAgent == null)
                    {
                        // Only a newly added agent is initialised here; an agent already on the
                        // object is used as it is.
                        _aiNaviAgent = gameObject.AddComponent<AINaviationAgent>();
                        _aiNaviAgent.Init();
                    }
                }

                return _aiNaviAgent;
            }
        }

        public ShadowOnGround Shadow
        {
            get
            {
                if (_shadow == null)
                {
                    // Prefers a shadow anywhere below this object and falls back to a pooled
                    // "shadow" object parented here, with its local position left as the pool gave
                    // it.
                    _shadow = transform.GetComponentInChildren<ShadowOnGround>();

                    if (_shadow == null)
                    {
                        GameObject go = ObjectPool.GetPooledObject("shadow");
                        if (go != null)
                        {
                            go.transform.SetParent(transform);
                            _shadow = go.GetComponent<ShadowOnGround>();
                        }
                    }
                }
                return _shadow;
            }
        }

        public UIHealthBarNew HealthBar
        {
            get
            {
                if (_healthBar == null)
                {
                    // On first read pulls a pooled bar, places it at a local height of 2.2 above
                    // the actor and attaches it. The bar is cached only when the pooled object
                    // carries a UIHealthBarNew; otherwise the next read pulls another.
                    GameObject go = ObjectPool.GetPooledObject("HealthBar");
                    if (go != null)
                    {
                        go.transform.SetParent (gameObject.transform);
                        go.transform.localPosition = new Vector3(0f, 2.2f, 0f);

                        UIHealthBarNew hb = go.GetComponent<UIHealthBarNew>();

                        if (hb != null)
                        {
                            hb.AttachToActor(this);
                            _healthBar = hb;
                        }
                    }
                }
                return _healthBar;
            }

            // Detaches the old bar before replacing it. Reset assigns null this way, so the next
            // read fetches a fresh bar from the pool.
            set
            {
                if (_healthBar != value)
                {
                    if (_healthBar != null)
                    {
                        _healthBar.Detach();
                    }
                    _healthBar = value;
                }
            }
        }

        public UISkillSingBarNew SkillSingBar
        {
            get
            {
                if (_skillSingBar == null)
                {
                    // Pulled like the health bar but placed at a local height of 2.34 and not
                    // attached; the cast callbacks from Init activate and drive it, and Release
                    // recycles it.
                    GameObject go = ObjectPool.GetPooledObject("SkillSingBar");

                    if (go != null)
                    {
                        _skillSingBar = go.GetComponent<UISkillSingBarNew>();
                        if (_skillSingBar != null)
                        {
                            _skillSingBar.transform.SetParent(gameObject.transform);
                            _skillSingBar.transform.localPosition = new Vector3(0f, 2.34f, 0f);
                        }
                    }
                }

                return _skillSingBar;
            }
        }

        public HitEffect hitEffect
        {
            get
            {
                if (_hitEffect == null)
                {
                    _hitEffect = GetComponent<HitEffect>();
                    if (_hitEffect == null)
                    {
                        _hitEffect = gameObject.AddComponent<HitEffect>();
                    }
                }
                return _hitEffect;
            }
        }

        public HelpPointCollection HelpPoints
        {
            get
            {
                if (_helpPoints == null)
                {
                    _helpPoints = new HelpPointCollection();
                }
                return _helpPoints;
            }
        }

        /// <summary>
        /// Half the scaled height above the transform origin; for example an agent height of 2 and
        /// SizeScale 1.5 give Height 3, so Center sits 1.5 above the position.
        /// </summary>
        public Vector3 Center
        {
            get
            {
                return transform.position + new Vector3(0f, Height * 0.5f, 0f);
            }
        }

        public float Height
        {
            get
            {
                // Reading this adds and initialises a navigation agent if the object has none yet.
                return aiNaviAgent.Height * SizeScale;
            }
        }

        /// <summary>
        /// Raised by the Chara setter after a new character is set up; ClearCallbacks removes every
        /// handler.
        /// </summary>
        public event System.EventHandler<CharacterEventArgs> OnCharacterSet;

        public void ClearCallbacks()
        {
            OnCharacterSet = null;
        }

        /// <summary>
        /// Detaches the current health bar through the HealthBar setter without releasing it to the
        /// pool.
        /// </summary>
        public void Reset()
        {
            HealthBar = null;
        }

        public void EnableGravity()
        {
            if (Movement != null)
            {
                Movement.gravity = 4.0f;
            }
        }

        /// <summary>
        /// A missing target is passed on as null; autoStop goes to LookTowards unchanged.
        /// </summary>
        public void Look(Actor target, bool autoStop = true)
        {
            if (Movement != null)
            {
                if (target == null)
                {
                    Movement.LookTowards(null, autoStop);
                }
                else
                {
                    Movement.LookTowards(target.transform, autoStop);
                }
            }
        }

        /// <summary>
        /// Pets measure from their master's actor position, everything else from SpawnPosition; for
        /// example spawn at (0,0,0) and the actor at (3,0,4) give 5.
        /// </summary>
        public float GetDistanceFromSource()
        {
            Vector3 src = this.SpawnPosition;

            if (Chara is Pet)
            {
                src = Chara.Master.OwnerActor.transform.position;
            }

            return Vector3.Distance(src, transform.position);
        }

        /// <summary>
        /// Returns the first behaviour of type T on the child Animator, or null when no child has
        /// an Animator.
        /// </summary>
        public T GetAnimationBehaviour<T>() where T : StateMachineBehaviour
        {
            if (ActorAnimator)
            {
                return ActorAnimator.GetBehaviour<T>();
            }

            return null;
        }

        public void SetAnimatorState(string stateName)
        {
            if (ActorAnimator)
            {
                // Restarts the named state from its beginning; layer -1 lets the Animator pick the
                // layer holding that state.
                ActorAnimator.Play(stateName, -1, 0f);
            }
        }

        public void PlayHitEffect(Damage dmg)
        {
            if (hitEffect != null)
            {
                hitEffect.PlayHitEffect(dmg);
            }
        }

        public void PlayDieEffect()
        {
            if (hitEffect != null)
            {
                hitEffect.PlayDieEffect();
            }
        }

        #region debug vars

        public bool debugShowStats = false;
        public bool debugShowBuffs = false;
        public bool debugShowCD = false;
        public bool debugShowAI = false;
        public bool debugShowInfo = false;
        public bool debugShowDPS = false;

        #endregion

        private void Update()
        {
            // Kills the character once the object falls below a height of -50, but only while a
            // character is set.
            if (gameObject.transform.position.y < -50.0f && Chara != null)
            {
                Chara.Die (null, true);
            }
        }

        public void ActiveModel (bool flag)
        {
            // Shows or hides the child object that carries the Animator.
            ActorAnimator.gameObject.SetActive(flag);
        }

        #region init release functions

        /// <summary>
        /// Guards Init so its subscriptions are added once; Release clears it so a reused actor can
        /// be initialised again.
        /// </summary>
        private bool _inited = false;
        
        public void Init()
        {
            if (_inited)
                return;

            // Pets skip shadow activation; other characters activate the existing or pooled
            // shadow.
            if ((Chara is Pet) == false)
            {
                if (Shadow != null)
                {
                    Shadow.gameObject.SetActive(true);
                }
            }

            Movement.Init();
            hitEffect.Init(this);            
            // Chara must already be set here; these three subscriptions are removed again in
            // Release.
            Chara.Level.OnEntityLevelChange += OnLevelChangeCallback;
            Chara.OnSingBegin += OnCharacterSingBeginCallback;
            Chara.OnSingEnd += OnCharacterSingEndCallback;
            _inited = true;
        }

        private void OnLevelChangeCallback(object sender, LevelChangeEventArgs e)
        {
            // Plays the level-up effect only for the local player's character and only when the
            // level goes up. The pooled effect is parented to this actor and placed 0.5 above its
            // scaled height.
            if(PlayerManager.Instance != null && Chara.UID == PlayerManager.Instance.player.PlayerUID && e.NewLevel > e.OldLevel)
            {              
                GameObject lvlUpFx = ObjectPool.GetPooledObject("Fx_UI_levelup");
                lvlUpFx.transform.SetParent(transform);
                lvlUpFx.transform.localPosition = new Vector3(0f, Height+0.5f, 0f);
                ParticleHandler.Play(lvlUpFx, true);
            }
        }

        private void OnCharacterSingEndCallback(object sender, SkillCastEventArgs e)
        {
            // Ending a cast hands control to the bar's OnEnd; starting one reactivates the bar
            // before it begins showing the skill.
            SkillSingBar.OnEnd();
        }

        private void OnCharacterSingBeginCallback(object sender, SkillCastEventArgs e)
        {
            SkillSingBar.gameObject.SetActive(true);
            SkillSingBar.SingBegin(e.skill);
        }

        public Vector3 GetRandomPositionAround(float radius)
        {
            // Delegates to ActorManager to find an empty position within the radius around this
            // actor.
            return ActorManager.Instance.GetEmptyPosition(transform.position, radius);
        }

        public Vector3 GetPositionFromBack(float dis)
        {
            // Takes the point dis units behind the actor along its facing: at the origin facing +z
            // with dis 2 that is (0,0,-2). It then moves to the nearest navmesh point within 10
            // units on any area; if sampling finds none, the raw point is returned.
            Vector3 pos = transform.position + transform.forward * (-dis);
            NavMeshHit hit;

            if (NavMesh.SamplePosition(pos, out hit, 10f, -1))
            {
                pos = hit.position;
            }

            return pos;
        }

        public void Release()
        {
            // Unsubscribing has to happen before Chara is cleared below, because these lines read
            // Chara and its Level.
            Chara.OnSingBegin -= OnCharacterSingBeginCallback;
            Chara.OnSingEnd -= OnCharacterSingEndCallback;
            Chara.Level.OnEntityLevelChange -= OnLevelChangeCallback;
            ClearCallbacks();

            if (_healthBar != null)
            {
                _healthBar.Release();
                _healthBar = null;
            }

            if (_petCollider != null)
            {
                ObjectPool.ReturnObjectToPool(_petCollider.gameObject);
                _petCollider = null;
            }
            
            // The current skill is cleared before the character is detached; setting Chara to null
            // only empties the field.
            if (Chara != null)
            {
                Chara.CurrentSkill = null;
                Chara = null;
            }

            if (_skillSingBar != null)
            {
                _skillSingBar.Recycle();
                _skillSingBar = null;
            }

            _inited = false;
        }
        #endregion


    }
}
