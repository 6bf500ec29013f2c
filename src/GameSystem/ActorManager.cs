/*
 * Lazily created singleton that tracks scene characters in one list per CharacterType and builds
 * monsters, pets, players and display-only actors, each bound to an Actor component on a prefab
 * object. Removal is deferred: the Remove methods mostly set IsDeleted, and the coroutine started
 * by Init sweeps every list each frame, removing and recycling flagged characters. Kill and death
 * events from the player and from monsters added through AddMonster are relayed through the
 * manager's own events. Spatial queries walk all lists and fill one shared result list. Battle
 * start and end switch skill bags and stop AI across every list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using GameSystem.ItemSystem;

namespace GameSystem
{
    public class ActorManager : IUINotifyHandler
    {
        /// <summary>
        /// Backing field for both instance, which can return null, and Instance, which creates the
        /// manager on first read.
        /// </summary>
        static private ActorManager _instance;

        /// <summary>
        /// Public field; assigning it directly skips the player setter, so no event binding,
        /// OnPlayerInited or Player-list update happens.
        /// </summary>
        public Player _player;
        /// <summary>
        /// Shared buffer returned by every CheckSphereCharacter overload. Each call clears it, so a
        /// list kept by a caller is overwritten by the next query, including the one inside
        /// GetEmptyPosition.
        /// </summary>
        private List<Character> _tempCharaList;

        /// <summary>
        /// Stays null until Charas is first read.
        /// </summary>
        public Dictionary<CharacterType, List<Character>> _charas;

        /// <summary>
        /// Handle of the per-frame sweep coroutine; Init replaces it and Release kills it.
        /// </summary>
        private Utility.JobSystem.Job updateJob;

        #region Events

        /// <summary>
        /// Raised by TriggerCreateMonsterEvent after CreateMonster or CreateMonsterByTemplateId has
        /// built a monster.
        /// </summary>
        public event System.EventHandler<MonsterEventArgs> OnCreateMonster;
        /// <summary>
        /// Raised at most once per monster, because RemoveMonster returns early once IsDeleted is
        /// set.
        /// </summary>
        public event System.EventHandler<MonsterEventArgs> OnRemoveMonster;
        /// <summary>
        /// Relayed from OnTargetDead of the player and of monsters added through AddMonster,
        /// passing the original DamageEventArgs.
        /// </summary>
        public event System.EventHandler<SkillSystem.DamageEventArgs> OnCharacterKilled;
        /// <summary>
        /// Relayed from OnCharacterDie with a new CharacterEventArgs around the same character and
        /// this manager as sender.
        /// </summary>
        public event System.EventHandler<CharacterEventArgs> OnCharacterDie;
        /// <summary>
        /// Raised with null args each time the player setter stores a different, non-null player.
        /// </summary>
        public event System.EventHandler OnPlayerInited;

        #endregion

        #region properties

        /// <summary>
        /// Creates the shared buffer on first use.
        /// </summary>
        private List<Character> tempCharaList
        {
            get
            {
                if (_tempCharaList == null)
                {
                    _tempCharaList = new List<Character>();
                }
                return _tempCharaList;
            }
        }

        public Dictionary<CharacterType, List<Character>> Charas
        {
            get 
            {
                // Only these four keys are created, so Monsters, Pets, Friends and the Player
                // entry always resolve; indexing any other CharacterType here throws
                // KeyNotFoundException.
                if (_charas == null)
                {
                    _charas = new Dictionary<CharacterType, List<Character>>();
                    _charas.Add(CharacterType.Player, new List<Character>());
                    _charas.Add(CharacterType.Monster, new List<Character>());
                    _charas.Add(CharacterType.Pet, new List<Character>());
                    _charas.Add(CharacterType.Friend, new List<Character>());
                }
                return _charas; 
            }
        }

        public List<Character> Monsters 
        {
            get { return Charas[CharacterType.Monster]; }
        }

        public List<Character> Friends
        {
            get { return Charas[CharacterType.Friend]; }
        }

        public List<Character> Pets
        {
            get { return Charas[CharacterType.Pet]; }
        }

        public Player player
        {
            get     { return _player; }
            set     { 
                // Assigning the player already held does nothing, so events are not bound twice.
                if (_player != value)
                {
                    // Unbinding must happen before the field is overwritten, because
                    // UnbindPlayerEvents reads the field.
                    if (_player != null)
                    {
                        UnbindPlayerEvents();
                    }
                    _player = value; 
                    if (_player != null)
                    {
                        BindPlayerEvents();
                        if (OnPlayerInited != null)
                        {
                            OnPlayerInited(this, null);
                        }
                    }
                    // The Player list is cleared and refilled with only the new player, or left
                    // empty when null is assigned.
                    Charas[CharacterType.Player].Clear();
                    if (_player != null)
                    {                       
                        Charas[CharacterType.Player].Add(_player);
                    }
                }
            }
        }

        /// <summary>
        /// Needs a non-null player; calling it twice for the same player subscribes twice, and each
        /// event is then relayed twice.
        /// </summary>
        public void BindPlayerEvents()
        {
            _player.OnTargetDead += OnCharacterKilledCallback;
            player.OnCharacterDie += OnCharacterDieCallback;                        
        }

        public void UnbindPlayerEvents()
        {
            _player.OnTargetDead -= OnCharacterKilledCallback;
            player.OnCharacterDie -= OnCharacterDieCallback;
        }



        /// <summary>
        /// Refreshes the managed player from PlayerManager's player.
        /// </summary>
        private void OnCharacterLevelUpCallback(object sender, LevelUpEventArgs e)
        {
            player.UpdateFrom(PlayerManager.Instance.player);
        }

        private void OnEquipmentChangeCallback(object sender, System.EventArgs e)
        {
            player.UpdateFrom(PlayerManager.Instance.player);
        }

        /// <summary>
        /// Returns the singleton without creating it, so it is null until Instance has been read.
        /// </summary>
        public static ActorManager instance
        {
            get { return _instance; }
        }

        public static ActorManager Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new ActorManager();
                }
                return _instance;
            }
        }

        #endregion

        /// <summary>
        /// Kills any earlier sweep before starting a new one, so repeated calls don't leave two
        /// sweeps running.
        /// </summary>
        public void Init()
        {
            if (updateJob != null)
            {
                updateJob.KillJob();
            }
            updateJob = Utility.JobSystem.Job.Make(UpdateJob());
        }

        public void UnbindCallbacks()
        { 
        }

        /// <summary>
        /// Drops every subscriber of all five events at once; Release calls this first.
        /// </summary>
        public void ClearCallabacks()
        {
            OnCreateMonster = null;
            OnRemoveMonster = null;
            OnCharacterKilled = null;
            OnCharacterDie = null;
            OnPlayerInited = null;
        }

        /// <summary>
        /// Null and already tracked monsters are ignored, so the relays are subscribed only on the
        /// first add of each monster.
        /// </summary>
        public void AddMonster(Character monster)
        {
            if (monster == null)
            {
                return;
            }
            if (!Monsters.Contains(monster))
            {
                Monsters.Add(monster);
                monster.OnTargetDead += OnCharacterKilledCallback;
                monster.OnCharacterDie += OnCharacterDieCallback;
            }
        }

        /// <summary>
        /// Flags the monster for the sweep instead of taking it out of Monsters; a second call hits
        /// the IsDeleted guard, so OnRemoveMonster fires once. ClearEvents runs after listeners
        /// have been notified.
        /// </summary>
        public void RemoveMonster(Monster monster)
        {
            if (monster == null)
            {
                return;
            }
            if (monster.IsDeleted)
            {
                return;
            }
            monster.IsDeleted = true;
            if (OnRemoveMonster != null)
            {
                OnRemoveMonster(this, new MonsterEventArgs(monster));
            }
            monster.ClearEvents();            
        }

        /// <summary>
        /// Recycles the player, then clears it through the setter, which unbinds its events and
        /// empties the Player list.
        /// </summary>
        public void RemovePlayer()
        {
            if (player != null)
            {                
                player.Recycle();               
                player = null;
            }
        }

        /// <summary>
        /// Calls Die with no damage source on each monster; the list itself is not changed here.
        /// </summary>
        public void RemoveAllMonster(bool instant)
        {
            for (int i = 0; i < Monsters.Count; i++)
            {
                Monsters[i].Die(null, instant);
            }
        }

        /// <summary>
        /// Only flags pets; the sweep removes and recycles them on its next pass.
        /// </summary>
        public void RemovePets()
        {
            for (int i = 0; i < Pets.Count; i++)
            {
                Pets[i].IsDeleted = true;
            }
        }

        public void RemoveAllFriends()
        {
            for (int i = 0; i < Friends.Count; i++)
            {
                Friends[i].IsDeleted = true;
            }
        }

        /// <summary>
        /// Flags every entry of the Player list except PlayerManager's own player.
        /// </summary>
        public void RemoveAllOtherPlayers()
        {
            var list = Charas[CharacterType.Player];
            for (int i = 0; i < list.Count; i++)
            {
                Player otherP = list[i] as Player;
                if (otherP != null && otherP == PlayerManager.Instance.player)
                {
                    continue;
                }
                otherP.IsDeleted = true;
            }
        }

        /// <summary>
        /// Builds a monster from its CharacterDatabase template with Monster alignment, finds or
        /// adds an Actor, wires an AnimationEventHandler on the animator's object, and sets the
        /// normal monster AI. It then registers the monster and raises OnCreateMonster. Scale,
        /// OwnerActor and actor.Init are not set here.
        /// </summary>
        public Actor CreateMonsterByTemplateId(int tempId)
        {
            Actor actor = null;
            Monster monster = null;
            CharacterAsset templateAsset;

            templateAsset = CharacterDatabase.Instance.GetById(tempId);
            monster = new Monster(templateAsset);

            monster.ActorAlignment = Alignment.Monster;

            if (monster != null)
            {
                GameObject go = monster.CreatePrefabObject();
                // Prefabs without an Actor get one added, so a bare model still works.
                actor = go.GetComponent<Actor>();
                if (actor == null)
                {
                    actor = go.AddComponent<Actor>();
                }
                actor.Movement.Init();
                actor.Chara = monster;
                if (actor.ActorAnimator != null)
                {
                    var obj = actor.ActorAnimator.gameObject;
                    var handler = obj.GetComponent<AnimationEventHandler>();
                    if (handler == null)
                    {
                        handler = obj.AddComponent<AnimationEventHandler>();
                    }
                    monster.AnimationMgr.AnimEventHandler = handler;
                }
                actor.Chara.SetAI("AI_MonsterNormal");                                        
            }
            AddMonster(monster);
            TriggerCreateMonsterEvent(monster);
            return actor;
        }

        /// <summary>
        /// Returns null without raising events when CharacterManager cannot build the monster. A
        /// missing model falls back to a pooled DummyObject, so the monster still gets an Actor.
        /// </summary>
        public Actor CreateMonster(int monsterId, bool isBoss, Alignment alignment)
        {    
            Actor actor = null;
            Monster monster = null;
            if (isBoss)
            {
                monster = CharacterManager.CreateBoss(monsterId);
            }
            else
            {
                monster = CharacterManager.CreateMonster(monsterId);
            }
            if (monster == null)
            {
                return null;
            }
            // The sample opened here is closed before the return below; the early null return
            // happens before it opens.
            GameDebug.BeginSample("ActorManager.CreateMonster");
            monster.ActorAlignment = alignment;

            if (monster != null)
            {
                GameObject go = monster.CreatePrefabObject();
                if (go == null)
                {
                    Debug.Log("Model not found! Id=" + monsterId);
                    go = ObjectPool.GetPooledObject("DummyObject");
                }
                actor = go.GetComponent<Actor>();
                if (actor == null)
                {
                    actor = go.AddComponent<Actor>();
                }
                // Both directions are linked, monster.OwnerActor here and actor.Chara below,
                // before actor.Init runs.
                monster.OwnerActor = actor;
                if (actor.ActorAnimator != null)
                {
                    monster.AnimationMgr.AnimEventHandler = actor.AnimEventHandler; 
                }
                // ScaleSize 0 or below means unscaled: ScaleSize 1.5 gives localScale (1.5, 1.5,
                // 1.5), while ScaleSize 0 gives (1, 1, 1).
                actor.SizeScale = monster.ScaleSize > 0 ? monster.ScaleSize : 1;
                actor.Chara = monster;
                actor.transform.localScale = Vector3.one * actor.SizeScale;
                actor.Chara.SetAI("AI_MonsterNormal");
                actor.Init();
                monster.SkillMgr.SetActiveEquipBag(false);
            }

            // Only Monster-aligned results enter Monsters and get relayed events; other alignments
            // are built and announced but not tracked by this method.
            if (alignment == Alignment.Monster)
            {
                AddMonster(monster);
            }
            TriggerCreateMonsterEvent(monster);
            GameDebug.EndSample();
            return actor;
        }

        /// <summary>
        /// Builds a scene pet copied from the given Pet data and aligned with its owner. Pets of a
        /// Player-aligned owner get their aura and a Pets entry. Any other owner's pet goes
        /// straight into Monsters rather than through AddMonster, so its kill and death events are
        /// not relayed.
        /// </summary>
        public Actor CreatePet(Player owner, Pet pet)
        {
            Actor actor = null;
            Pet actorPet = CharacterManager.CreatePet(owner, pet.PetId);

            actorPet.ActorAlignment = owner.ActorAlignment;
           
            if (actorPet != null)
            {
                actorPet.CopyFrom(pet);

                GameObject go = actorPet.CreatePrefabObject();
                if (go == null)
                {
                    Debug.Log("Model not found! Id=" + actorPet.MonsterId);
                    go = ObjectPool.GetPooledObject("DummyObject");
                }
                actor = go.GetComponent<Actor>();
                if (actor == null)
                {
                    actor = go.AddComponent<Actor>();
                }
                if (actor != null)
                {
                    actor.Chara = actorPet;
                    actorPet.OwnerActor = actor;
                   
                    // Pets always use scale 1; ScaleSize is not consulted.
                    actor.SizeScale = 1;
                    actor.transform.localScale = Vector3.one * actor.SizeScale;
                    if (actor.ActorAnimator != null)
                    {
                        var obj = actor.ActorAnimator.gameObject;
                        var handler = obj.GetComponent<AnimationEventHandler>();
                        if (handler == null)
                        {
                            handler = obj.AddComponent<AnimationEventHandler>();
                        }
                        actorPet.AnimationMgr.AnimEventHandler = handler;

                    }
                    actor.Movement.Init();                    
                    actorPet.SetAI("AI_MonsterNormal");
                    actorPet.SkillMgr.SetActiveEquipBag(false);
                    if (owner.ActorAlignment == Alignment.Player)
                    {
                        actorPet.ActivePetAura();
                        Pets.Add(actorPet);
                    }
                    else
                    {
                        Monsters.Add(actorPet);
                    }
                }                
            }
            return actor;
        }

        /// <summary>
        /// The profiler sample is named after the delegate's Method, which for several subscribers
        /// is the last one added.
        /// </summary>
        private void TriggerCreateMonsterEvent(Monster monster)
        {
            if (OnCreateMonster != null)
            {
                GameDebug.BeginSample("TriggerCreateMonsterEvent" + OnCreateMonster.Method.ToString());
                OnCreateMonster(this, new MonsterEventArgs(monster));
                GameDebug.EndSample();
            }
        }

        /// <summary>
        /// Requires a non-null player.
        /// </summary>
        public void ActivePlayer()
        {
            player.Active();
        }

        public void ActiveMonsters()
        {
            for (int i = 0; i < Monsters.Count; i++)
            {
                Monsters[i].Active();
            }
        }

        /// <summary>
        /// Builds a copy of PlayerManager's player from its template; ChangeModel supplies
        /// OwnerActor. The new player is not assigned to player or added to any list here.
        /// </summary>
        public Actor CreatePlayer(PlayerManager mgr)
        {
            Actor actor = null;
            CharacterAsset templateAsset;

            templateAsset = CharacterDatabase.Instance.GetById(mgr.player.Id);
           
            Player newPlayer = new Player(templateAsset);

            if (newPlayer != null)
            {
                newPlayer.CopyFrom(mgr.player);
                newPlayer.ChangeModel();
                actor = newPlayer.OwnerActor;
                actor.Init();
                actor.ActiveModel(false);
               
            }
            return actor;
        }

        public Actor CreatePlayer(int id)
        {
            Actor actor = null;
            CharacterAsset templateAsset;

            // Id 0 stands for PlayerManager's current player's id.
            if (id == 0 && PlayerManager.Instance != null)
            {
                id = PlayerManager.Instance.player.Id;
            }
            templateAsset = CharacterDatabase.Instance.GetById(id);
            if (templateAsset == null)
            {
                return null;
            }
            // Returns null when no template exists. Otherwise the player starts at level 1 with
            // zero experience, and its model is tagged Player, which GetOrCreatePlayerActor
            // searches for.
            Player newPlayer = new Player(templateAsset);

            if (newPlayer != null)
            {

                GameObject playerGO = newPlayer.ChangeModel();
                actor = newPlayer.OwnerActor;
                playerGO.tag = "Player";
                newPlayer.Stats.CharacterLevel = 1;
                newPlayer.Level.Level = 1;
                newPlayer.Level.ExpCurrent = 0;
                actor.gameObject.SetActive(true);
                actor.Init();
                actor.ActiveModel(false);

            }
            return actor;
        }

        /// <summary>
        /// Prefers the managed player's actor, then any object tagged Player, and only then builds
        /// a bare object on the Player layer with an Actor. A tagged object without an Actor yields
        /// null.
        /// </summary>
        public Actor GetOrCreatePlayerActor()
        {
            if (player != null)
            {
                return player.OwnerActor;
            }
            GameObject go = GameObject.FindGameObjectWithTag("Player");
            if (go == null)
            {
                go = new GameObject();
                go.name = "Player";
                go.layer = LayerMask.NameToLayer("Player");
                go.AddComponent<Actor>();
            }
            Actor actor = go.GetComponent<Actor>();
            return actor;
        }

        /// <summary>
        /// Deleted characters are skipped. Any exception while disabling navigation, such as a
        /// NullReferenceException from a missing OwnerActor, is swallowed so AI.Stop still runs for
        /// that character.
        /// </summary>
        public void StopCharactersAI(List<Character> charas)
        {
            for (int i = 0; i < charas.Count; i++)
            {
                if (charas[i].IsDeleted)
                {
                    continue;
                }
                try
                {
                    charas[i].OwnerActor.aiNaviAgent.Disable();
                }
                catch
                {
                }
                charas[i].AI.Stop();
            }
        }

        /// <summary>
        /// Every entry, deleted or not, needs an OwnerActor with an aiNaviAgent and an AI, because
        /// nothing is skipped or caught here.
        /// </summary>
        public void StartCharactersAI(List<Character> charas)
        {
            for (int i = 0; i < charas.Count; i++)
            {               
                charas[i].OwnerActor.aiNaviAgent.ResetAndStart();
                charas[i].AI.Run();
            }
        }

        /// <summary>
        /// Stops the player first, only when it has an actor, then pets, friends and monsters.
        /// </summary>
        public void StopAllAI()
        {
            if (player != null && player.OwnerActor != null)
            {
                player.OwnerActor.aiNaviAgent.Disable();
                player.AI.Stop();
            }           
            StopCharactersAI(Pets);
            StopCharactersAI(Friends);
            StopCharactersAI(Monsters);
        }

        /// <summary>
        /// Clears the current skill of every tracked character in all four lists.
        /// </summary>
        public void StopAllAction()
        {
            foreach (var charas in Charas.Values)
            {
                foreach (var chara in charas)
                {
                    chara.CurrentSkill = null;
                }
            }
        }

        public void ResumeAllAction()
        {
            foreach(var charas in Charas.Values)
            {
                foreach (var chara in charas)
                {
                    chara.CurrentSkill = null;
                }
            }
        }

        /// <summary>
        /// Mirrors StopAllAI in the same order, restarting navigation before each AI.
        /// </summary>
        public void StartAllAI()
        {          
            if (player != null && player.OwnerActor != null)
            {
                player.OwnerActor.aiNaviAgent.ResetAndStart();
                player.AI.Run();
            }
            StartCharactersAI(Pets);
            StartCharactersAI(Friends);
            StartCharactersAI(Monsters);
        }

        /// <summary>
        /// Re-raises with this manager as sender and the original args.
        /// </summary>
        private void OnCharacterKilledCallback(object sender, SkillSystem.DamageEventArgs args)
        {
            if (OnCharacterKilled != null)
            {
                OnCharacterKilled(this, args);
            }

        }

        private void OnCharacterDieCallback(object sender, CharacterEventArgs args)
        {
            if (OnCharacterDie != null)
            {
                OnCharacterDie(this, new CharacterEventArgs(args.Chara));
            }
        }

        /// <summary>
        /// Makes up to 30 tries to find a free NavMesh point near pos and returns the first one
        /// with no non-pet character within 0.5 of it.
        /// </summary>
        public Vector3 GetEmptyPosition(Vector3 pos, float radius)
        {
            Vector3 p = Vector3.zero;
            int tryCount;
            float distance;
            Vector2 randomInCircle;
            Vector3 offset;
            UnityEngine.AI.NavMeshHit newPos = new UnityEngine.AI.NavMeshHit();
            // After 30 failed tries the last candidate is returned anyway: the snapped point if
            // the last sample succeeded, otherwise the raw offset point, which may be off the
            // NavMesh or occupied.
            for (tryCount = 0; tryCount < 30; tryCount++)
            {
                distance = UnityEngine.Random.Range(radius * 0.7f, radius);
                // insideUnitCircle has length up to 1, so the offset can land anywhere within
                // distance of pos. For example, radius 4 gives a distance of 2.8 to 4 and an
                // offset at most that long.
                randomInCircle = UnityEngine.Random.insideUnitCircle * distance;
                offset = new Vector3(randomInCircle.x, 0, randomInCircle.y);
                p = pos + offset;
                // Looks up to 10 units away for the nearest NavMesh point on all areas, since mask
                // -1 sets every bit.
                if (!UnityEngine.AI.NavMesh.SamplePosition(p, out newPos, 10f, -1))
                {
                    continue;
                }
                p = newPos.position;
                // Any tracked non-pet character whose actor is within 0.5 of the point marks it as
                // taken; the query refills the shared buffer.
                var characters = Instance.CheckSphereCharacter(p, 0.5f, SkillSystem.SkillAlignment.None);
                if (characters.Count > 0)
                {
                    continue;
                }
                break;
            }

            return p;
        }

        /// <summary>
        /// Collects every non-pet character whose actor centre lies within radius of pos, with no
        /// padding for body radii. Each tracked non-pet character must have an OwnerActor, because
        /// none is null-checked here.
        /// </summary>
        public List<Character> CheckSphereCharacter(Vector3 pos, float radius, global::GameSystem.SkillSystem.SkillAlignment alignment)
        {
            tempCharaList.Clear();
            foreach (var charas in Charas.Values)
            {
                foreach (var chara in charas)
                {
                    if (chara is Pet)
                    {
                        continue;
                    }
                    if (Vector3.Distance(pos, chara.OwnerActor.transform.position) > radius)
                    {
                        continue;
                    }
                    tempCharaList.Add(chara);
                }
            }
            return tempCharaList;
        }

        /// <summary>
        /// The distance test is padded by both bodies: radius 3, actor.Radius 0.5 and chara.Radius
        /// 1 accept centres up to 4.5 away. Dead characters and the querying character itself are
        /// not excluded, as long as they pass CheckCharacterAlignment.
        /// </summary>
        public List<Character> CheckSphereCharacter(Character actor, Vector3 pos, float radius, global::GameSystem.SkillSystem.SkillAlignment alignment)
        {
            GameDebug.BeginSample("CheckSphereCharacter");
            tempCharaList.Clear();
            foreach (var charas in Charas.Values)
            {
                foreach (var chara in charas)
                {
                    if (chara is Pet)
                    {
                        continue;
                    }
                    if (chara.OwnerActor == null)
                    {
                        continue;
                    }
                    if (Vector3.Distance(pos, chara.OwnerActor.transform.position) > radius + actor.Radius + chara.Radius)
                    {
                        continue;
                    }
                    if (CheckCharacterAlignment(actor, chara, alignment))
                    {
                        tempCharaList.Add(chara);
                    }
                }
            }
            GameDebug.EndSample();
            return tempCharaList;
        }

        /// <summary>
        /// Returns the empty buffer when the querying character has no actor. Neutral makes
        /// CheckCharacterAlignment accept every alignment, so this gathers all living characters
        /// with actors, pets included, except the querying character.
        /// </summary>
        public List<Character> CheckSphereCharacter(Character actor, Vector3 pos, float radius)
        {
            tempCharaList.Clear();
            if (actor.OwnerActor == null)
            {
                return tempCharaList;
            }
            foreach (var charas in Charas.Values)
            {
                foreach (var chara in charas)
                {
                    if (actor == chara)
                    {
                        continue;
                    }
                    if (chara.IsDead())
                    {
                        continue;
                    }
                    if (chara.OwnerActor == null)
                    {
                        continue;
                    }
                    if (!CheckCharacterAlignment(actor, chara, SkillSystem.SkillAlignment.Neutral))
                    {
                        continue;
                    }
                    float d = Vector3.Distance(chara.OwnerActor.transform.position, pos);
                    if (d > radius + actor.Radius + chara.Radius)
                    {
                        continue;
                    }
                    tempCharaList.Add(chara);
                }
            }
            return tempCharaList;
        }

        /// <summary>
        /// A character under MindContorl is judged by its controller's alignment. Hostile wants
        /// Monster targets for Player-side characters and Player targets for everyone else,
        /// Friendly wants the same alignment, and any other value accepts all. For example, a
        /// monster controlled by a player-aligned source checking Hostile accepts only Monster
        /// targets. The target is compared by its own ActorAlignment only.
        /// </summary>
        public bool CheckCharacterAlignment(Character chara, Character target, SkillSystem.SkillAlignment alignment)
        {
            var controlState = chara.CharaStates.GetState(CharacterStateType.MindContorl) as MindControlState;
            Alignment charaAlignMent = chara.ActorAlignment;
            if (controlState != null && controlState.SourceChara != null)
            {
                charaAlignMent = controlState.SourceChara.ActorAlignment;
            }

            Alignment checkAlignment = Alignment.None;
            if (alignment == SkillSystem.SkillAlignment.Hostile)
            {
                if (charaAlignMent == Alignment.Player)
                {
                    checkAlignment = Alignment.Monster;
                }
                else
                {
                    checkAlignment = Alignment.Player;
                }                
            }
            else if (alignment == SkillSystem.SkillAlignment.Friendly)
            {
                checkAlignment = charaAlignMent;
            }
            if (checkAlignment != Alignment.None && checkAlignment != target.ActorAlignment)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Brings the owner's fighting pet into the scene and rebuilds the owner's pet buffs.
        /// Owners without an actor are ignored.
        /// </summary>
        public void UpdatePets(Player ownerPlayer)
        {
            if (ownerPlayer == null || ownerPlayer.OwnerActor == null)
            {
                return;
            }
            GameDebug.BeginSample("UpdatePets");
            Pet fightPet = ownerPlayer.PetMgr.GetFightPet();
            bool petExist = false;

            // Only PlayerManager's player compares against tracked pets; for other owners petExist
            // stays false, so a fighting pet is created on every call.
            if (ownerPlayer == PlayerManager.Instance.player)
            {
                // Pets holds pet 7 and the fight pet is 9: the first mismatch flags every pet and
                // breaks, petExist stays false, and pet 9 is created below. An empty Pets list
                // also leads to creation.
                foreach (Pet p in Pets)
                {
                    if (fightPet == null || p.PetId != fightPet.PetId)
                    {
                        RemovePets();
                        break;
                    }
                    else if (p.PetId == fightPet.PetId)
                    {
                        petExist = true;
                    }
                }
            }

            if (!petExist && fightPet != null)
            {
                // The new pet starts with AI stopped and navigation off while it is placed at
                // GetPositionFromBack(5) and turned toward the owner. SetAI here replaces the AI
                // set in CreatePet. AI and navigation resume only when the owner is active;
                // otherwise the pet is deactivated.
                Actor petActor = CreatePet(ownerPlayer, fightPet);
                petActor.Chara.Master = ownerPlayer;
                petActor.Chara.SetAI("AI_Pet");
                petActor.Chara.ActorAlignment = ownerPlayer.ActorAlignment;
                petActor.Chara.AI.Stop();
                petActor.aiNaviAgent.Disable();
                petActor.ActorAnimator.Rebind();
                Vector3 petPos = ownerPlayer.OwnerActor.GetPositionFromBack(5);
                petActor.Movement.LookTowardsInstant(ownerPlayer.OwnerActor.transform);
                petActor.transform.position = petPos;
                petActor.Init();
                if (!ownerPlayer.IsActive)
                {
                    petActor.Chara.Deactive();
                }
                else
                {
                    petActor.aiNaviAgent.Enable();
                    petActor.Chara.AI.Run();
                }
            }

            {
                // Pet buffs are rebuilt on each call: existing pet buffs are removed, then one is
                // added per slot with Id 1 or more that holds a pet.
                int petCount = ownerPlayer.PetMgr.PetSlots.Count;
                ownerPlayer.Buffs.RemovePetBuffs();
                for (int i = 0; i < petCount; i++)
                {
                    var petSlot = ownerPlayer.PetMgr.PetSlots[i];
                    var pet = ownerPlayer.PetMgr.PetSlots[i].pet;
                    if (petSlot.Id >= 1 && pet != null)
                    {
                        // StarLevel picks the buff by 1-based index. With StarLevel 3 and 4 battle
                        // buffs, index 2 is used and the buff level is 3. A star level above the
                        // buff count adds nothing. A StarLevel of 0 adds nothing.
                        if (pet.StarLevel >= 1 && pet.StarLevel <= pet.BattleBuffs.Count)
                        {
                            var petBuff = pet.BattleBuffs[pet.StarLevel - 1];
                            // A new buff created by id is filled from the template with CopyFrom
                            // and given the pet as caster and the star level as level; the
                            // template entry itself is not added.
                            var petBuff1 = SkillSystem.SkillManager.CreateBuff(petBuff.Id);
                            petBuff1.CopyFrom(petBuff);
                            petBuff1.Caster = pet;
                            petBuff1.Level = pet.StarLevel;
                            ownerPlayer.Buffs.AddBuff(petBuff1);
                        }
                    }
                }
            }
            GameDebug.EndSample();
        }

        /// <summary>
        /// Returns the nearest living non-pet character with an actor, other than chara, or null.
        /// With no skill the cutoff is 10000 and only other alignments qualify. With a skill,
        /// CastRange is the cutoff, 5 when it is 0 or less, and the skill's alignment filter
        /// applies.
        /// </summary>
        public Character GetClosestTarget(Character chara, global::GameSystem.SkillSystem.Skill skill)
        {
            Character result = null;
            float minDist = 10000;
            SkillSystem.SkillAlignment checkAlign = SkillSystem.SkillAlignment.Hostile;
            if (skill != null)
            {
                minDist = skill.CastRange;
                if (minDist <= 0)
                {
                    minDist = 5;
                }
                checkAlign = skill.SkillAlignment;
            }
            foreach (var charas in Charas.Values)
            {
                foreach (var monster in charas)
                {
                    if (monster == chara)
                    {
                        continue;
                    }
                    if (monster is Pet)
                    {
                        continue;
                    }
                    if (monster.IsDead())
                    {
                        continue;
                    }
                    if (monster.OwnerActor == null)
                    {
                        continue;
                    }
                    // Hostile here means any different ActorAlignment, unlike the Player/Monster
                    // mapping in CheckCharacterAlignment, and mind control is not considered.
                    if (checkAlign == SkillSystem.SkillAlignment.Hostile)
                    {
                        if (monster.ActorAlignment == chara.ActorAlignment)
                        {
                            continue;
                        }
                    }
                    else if (checkAlign == SkillSystem.SkillAlignment.Friendly && monster.ActorAlignment != chara.ActorAlignment)
                    {
                        continue;
                    }
                    float dist = (Vector3.Distance(monster.OwnerActor.transform.position, chara.OwnerActor.transform.position));
                    // Strictly closer only: with a cutoff of 5, a target at 5.0 is rejected and
                    // one at 4.9 is taken and lowers the cutoff.
                    if (dist < minDist)
                    {
                        result = monster;
                        minDist = dist;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// OwnerActor is used only after ChangeModel, the same order CreatePlayer relies on to get
        /// the actor. The character is not added to any list here.
        /// </summary>
        public void InitCharacter(Character chara)
        {
            GameDebug.BeginSample("InitCharacter");
            chara.ChangeModel();
            chara.combo.Init(chara);
            chara.OwnerActor.Init();
            chara.SetAI("AI_MonsterNormal");
            chara.Reset();
            GameDebug.EndSample();
        }

        /// <summary>
        /// Listeners are cleared first, so death events relayed from the Die calls below reach no
        /// outside subscriber. Friends, monsters (instantly), pets and the player are then removed,
        /// and the sweep coroutine is killed last.
        /// </summary>
        public void Release()
        {
            ClearCallabacks();
            RemoveAllFriends();
            RemoveAllMonster(true);
            RemovePets();
            RemovePlayer();            

            if (updateJob != null)
            {
                updateJob.KillJob();
                updateJob = null;
            }
        }

        /// <summary>
        /// PVPArena and PVPRob select each character's PVP skill bag; every other mode selects the
        /// PVE bag.
        /// </summary>
        public void StartBattle(GameModeType mode)
        {
            bool pvp = false;
            if (mode == GameModeType.PVPArena || mode == GameModeType.PVPRob)
            {
                pvp = true;
            }
            foreach (var charas in Charas.Values)
            {
                foreach (var chara in charas)
                {
                    if (pvp)
                    {
                        chara.SkillMgr.activeEquipBag = chara.SkillMgr.skillBagPVP;
                    }
                    else
                    {
                        chara.SkillMgr.activeEquipBag = chara.SkillMgr.skillBagPVE;
                    }
                }
            }
        }

        /// <summary>
        /// Stops all AI, then deactivates both skill bags of every tracked character, whatever the
        /// mode.
        /// </summary>
        public void EndBattle(GameModeType mode)
        {
            StopAllAI();
            foreach (var charas in Charas.Values)
            {
                foreach (var chara in charas)
                {
                    chara.SkillMgr.skillBagPVP.Deactive();
                    chara.SkillMgr.skillBagPVE.Deactive();
                }
            }
        }

        /// <summary>
        /// Iterating Pets as Pet throws InvalidCastException if a non-Pet character is in that
        /// list.
        /// </summary>
        public void PetsTeleportIn()
        {
            foreach (Pet pet in Pets)
            {
                pet.TeleportIn();
            }
        }

        public void MonstersTeleportIn()
        {
            foreach (var mons in Monsters)
            {
                mons.TeleportIn();
            }
        }

        /// <summary>
        /// Builds a standalone display actor at the origin on the UIModel layer with navigation and
        /// movement off. It is added to no list, so the sweep and spatial queries never see it.
        /// </summary>
        public Actor CreateUIActor(int id)
        {
            Character chara = new Character(id);
            chara.ChangeModel();
            chara.OwnerActor.transform.position = Vector3.zero;
            chara.OwnerActor.gameObject.layer = LayerMask.NameToLayer("UIModel");
            chara.OwnerActor.aiNaviAgent.Disable();
            chara.OwnerActor.Movement.enabled = false;
            return chara.OwnerActor;
        }

        public Actor CreateUIActor(Character chara)
        {
            Character newChara = new Character(chara.Id);
            // Stat calculation is turned off before the copy and model change; a character without
            // an actor returns null.
            newChara.IsCalculateStats = false;
            newChara.CopyFrom(chara);
            newChara.ChangeModel();
            if (newChara.OwnerActor != null)
            {
                newChara.OwnerActor.transform.position = Vector3.zero;
                newChara.OwnerActor.gameObject.layer = LayerMask.NameToLayer("UIModel");
                newChara.OwnerActor.aiNaviAgent.Disable();
                newChara.OwnerActor.Movement.enabled = false;
            }
            return newChara.OwnerActor;
        }

        /// <summary>
        /// Runs once per frame for as long as the job lives. Enumerating Keys is safe because only
        /// list contents change, never the dictionary.
        /// </summary>
        IEnumerator UpdateJob()
        {
            while(true)
            {
                foreach (var type in Charas.Keys)
                {
                    int i = 0;
                    // A manual index is used so RemoveAt doesn't skip the next element: in [A,
                    // B(deleted), C], B is removed at i = 1 and C is then checked at i = 1.
                    while (i < Charas[type].Count)
                    {
                        var chara = Charas[type][i];
                        if (chara.IsDeleted)
                        {
                            // The character is taken out of its list before Recycle, so no later
                            // pass sees it.
                            Charas[type].RemoveAt(i);
                            chara.Recycle();
                            continue;
                        }
                        i++;
                    }
                    
                }
                yield return null;
            }
        }

        #region IUINotifyHandler
        public void RegisterUIEvents()
        {
        }

        public void UnRegisterUIEvents()
        {
        }
        #endregion
    }
}
