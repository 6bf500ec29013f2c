/*
 * Holds the signed-in player and the per-account managers, and ties them to server and UI
 * notifications. Assigning Instance tears down the previous manager (unregister, then Release) and
 * wires up the new one (register, then Init). Server notifications carry stored data: character
 * info creates or updates the Player, buff info rebuilds its buffs, and statistic or daily info
 * goes to SignInManager. Player wraps a Character with lazily created pet, inventory and
 * star-formation managers bound to it. It also applies profession stats from prototype config and
 * pushes power changes back to the server. Signing out sets Instance to null, which starts the
 * full teardown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameUI;
using WelriLix.Util.Notify;

namespace GameSystem {

	/// <summary>
	/// Most sub-managers are created lazily on first property access and keep living until the
	/// manager is dropped.
	/// </summary>
	public class PlayerManager : IServerNotifyHandler {
        static PlayerManager _instance;
        public static PlayerManager Instance {
            get {
                return _instance;
            }
            // Only acts when the value actually changes. The old instance is fully unregistered
            // and released before the new one is stored, so the two never both receive
            // notifications.
            set {
                if (_instance != value) {
                    if (_instance != null) {
                        _instance.UnRegisterServerEvents();
                        _instance.UnRegisterUIEvents();
                        _instance.Release();
                    }

                    _instance = value;

                    // Registration runs before Init, so the new manager's listeners are in place
                    // before its sub-managers initialise.
                    if (_instance != null) {
                        _instance.RegisterServerEvents();
                        _instance.RegisterUIEvents();
                        _instance.Init();
                    }
                }
            }
        }

        public PlayerManager() {
        }

        /// <summary>
        /// Dereferences player on its first lines, so player must already be assigned before this
        /// runs, which means before the manager is assigned to Instance.
        /// </summary>
        public void RegisterServerEvents() {
            //Equipment BEG
            player.InventoryMgr.RegisterServerEvents();
            player.equipmentSlots.RegisterServerEvents();
            //Equipment END

            //Skill BEG
            player.SkillMgr.RegisterServerEvents();
            //Skill END

            //Pet BEG
            player.PetMgr.RegisterServerEvents();
            //Pet END

            //Star Formation BEG
            player.StarFormationMgr.RegisterServerEvents();
            //Star Formation END

            player.EvolveMgr.BindCallbacks();

            // The account-level managers below are created on first access here if they do not
            // exist yet.
            ActivityMgr.RegisterServerEvents();

            MailMgr.RegisterServerEvents();

            CurrencyMgr.RegisterServerEvents();

            ShopMgr.RegisterServerEvents();

            QuestMgr.RegisterServerEvents();

            StageMgr.RegisterServerEvents();

            BattleManager.Instance.RegisterServerEvents();

            // Each storage key is paired with a handler, and UnRegisterServerEvents removes the
            // same pairs.
            NotifyMgr.AddListener("Storage_my_character_info", ServerUpdatePlayer);
            NotifyMgr.AddListener("Storage_my_buff_info_arr", ServerUpdateBuff);
            NotifyMgr.AddListener("Storage_my_character_daily_info", OnServerUpdateDailyInfo);
            NotifyMgr.AddListener("Storage_my_character_daily_buy_info", OnServerUpdateDailyBuyInfo);
            NotifyMgr.AddListener("Storage_my_character_statistic_info", OnServerUpdateStatistic);
            NotifyMgr.AddListener("Storage_my_temp_bag_info_arr", OnServerUpdateTempBag);
        }

        /// <summary>
        /// Mirrors RegisterServerEvents. It also touches player, so it needs a non-null player.
        /// </summary>
        public void UnRegisterServerEvents() {
            //Equipment BEG
            player.InventoryMgr.UnRegisterServerEvents();
            //Skill BEG
            player.SkillMgr.UnRegisterServerEvents();
            //Skill END

            player.equipmentSlots.UnRegisterServerEvents();
            //Equipment END

            //Pet BEG
            player.PetMgr.UnRegisterServerEvents();
            //Pet END

            //Star Formation BEG
            player.StarFormationMgr.UnRegisterServerEvents();
            //Star Formation END

            player.EvolveMgr.UnBindCallbacks();

            ActivityMgr.UnRegisterServerEvents();

            MailMgr.UnRegisterServerEvents();

            CurrencyMgr.UnRegisterServerEvents();

            ShopMgr.UnRegisterServerEvents();

            QuestMgr.UnRegisterServerEvents();

            StageMgr.UnRegisterServerEvents();

            BattleManager.Instance.UnRegisterServerEvents();

            NotifyMgr.RemoveListener("Storage_my_character_info", ServerUpdatePlayer);
            NotifyMgr.RemoveListener("Storage_my_buff_info_arr", ServerUpdateBuff);
            NotifyMgr.RemoveListener("Storage_my_character_daily_info", OnServerUpdateDailyInfo);
            NotifyMgr.RemoveListener("Storage_my_character_daily_buy_info", OnServerUpdateDailyBuyInfo);
            NotifyMgr.RemoveListener("Storage_my_character_statistic_info", OnServerUpdateStatistic);
            NotifyMgr.RemoveListener("Storage_my_temp_bag_info_arr", OnServerUpdateTempBag);
        }

        /// <summary>
        /// Copies account identity from the character info, lets the player update itself, then
        /// syncs the single-player stage.
        /// </summary>
        public void UpdateStoragePlayerInfo(character_info info) {
            Account.AccountToken = info.access_token;
            Account.Name = info.name;
            Account.UID = info.account_id;

            player.UpdateByStorageData(info);

            // StageLevel is only updated when the stage id has a config entry, but StageId is set
            // either way.
            if (PrototypeStorage.Instance.dict_stage_config.ContainsKey(info.stage)) {
                stage_config stage = PrototypeStorage.Instance.dict_stage_config[info.stage];
                singleplayStatus.StageLevel = stage.progress;
            }
            singleplayStatus.StageId = info.stage;
        }

        /// <summary>
        /// If no CharacterAsset exists for the career, player stays unset and no account data is
        /// copied.
        /// </summary>
        public void CreateByStorage(character_info info) {
            CharacterAsset asset = CharacterDatabase.Instance.GetByClass((CharacterClassType)info.career);
            if (asset != null) {
                player = new Player(asset);
                UpdateStoragePlayerInfo(info);
            }
        }

        /// <summary>
        /// The first character-info notification creates the player; later ones update it in place.
        /// </summary>
        public void ServerUpdatePlayer() {
            if (player == null) {
                CreateByStorage(DataStorage.Instance.my_character_info);
            }
            else {
                UpdateStoragePlayerInfo(DataStorage.Instance.my_character_info);
            }
        }

        /// <summary>
        /// Rebuilds a character's buffs from stored buff data. The local player's buffs come from
        /// its own list, and any other player's come from the per-UID dictionary.
        /// </summary>
        public void UpdateBuffs(Player chara) {
            // Characters without an OwnerActor are skipped entirely, keeping their current buffs.
            if (chara.OwnerActor == null) {
                return;
            }

            GameDebug.BeginSample("UpdateBuffs");

            List<buff_info> buff_infos = null;
            // Reads Instance.player, so it requires a current Instance.
            if (chara == Instance.player) {
                buff_infos = DataStorage.Instance.my_buff_info_arr;
            }
            else if (DataStorage.Instance.dict_buff_info_arr.ContainsKey(chara.PlayerUID)) {
                buff_infos = DataStorage.Instance.dict_buff_info_arr[chara.PlayerUID];
            }

            // All buffs are cleared before rebuilding. When no stored list exists, the character
            // ends with no buffs.
            chara.Buffs.ClearAllBuff(true);

            for (int i = 0; buff_infos != null && i < buff_infos.Count; ++i) {
                buff_info info = buff_infos[i];

                // Entries belonging to another character id are skipped even if they are in this
                // list.
                if (info.character_id != chara.PlayerUID) {
                    continue;
                }

                GameSystem.SkillSystem.Buff buff = GameSystem.SkillSystem.SkillManager.CreateBuff(info.buff_id);
                buff.UpdateByStorage(info);
                // Stored buffs are treated as self-cast: caster and owner are both this character.
                buff.Caster = chara;
                buff.Owner = chara;
                chara.Buffs.AddBuff(buff);
            }

            GameDebug.EndSample();
        }

        void ServerUpdateBuff() {
            UpdateBuffs(player);
        }

        void OnServerUpdateStatistic() {
            character_statistic_info character_statistic_info = DataStorage.Instance.my_character_statistic_info;
            SignInManager.Instance.UpdateByStorage(character_statistic_info);
        }

        /// <summary>
        /// Refreshes SignInManager from both the statistic info and the daily info, in that order.
        /// </summary>
        void OnServerUpdateDailyInfo() {
            character_statistic_info character_statistic_info = DataStorage.Instance.my_character_statistic_info;
            SignInManager.Instance.UpdateByStorage(character_statistic_info);

            character_daily_info character_daily_info = DataStorage.Instance.my_character_daily_info;
            SignInManager.Instance.UpdateByStorage(character_daily_info);
        }

        void OnServerUpdateDailyBuyInfo() {
        }

        void OnServerUpdateTempBag() {
        }

        /// <summary>
        /// UI listeners are kept separate from server listeners but are registered and removed
        /// alongside them by the Instance setter.
        /// </summary>
        public void RegisterUIEvents() {
            BattleManager.Instance.RegisterUIEvents();

            StageMgr.RegisterUIEvents();

            NotifyMgr.AddListener("UI_SignOut", OnUISignOut);
        }
        public void UnRegisterUIEvents() {
            BattleManager.Instance.UnRegisterUIEvents();

            StageMgr.UnRegisterUIEvents();

            NotifyMgr.RemoveListener("UI_SignOut", OnUISignOut);
        }

        /// <summary>
        /// Clearing Instance triggers the setter's teardown: unregister events and then Release.
        /// </summary>
        void OnUISignOut() {
            Instance = null;
        }

		QuestManager _questMgr;
		public QuestManager QuestMgr {
			get{
				if (_questMgr == null){
					_questMgr = new QuestManager();
					// The quest manager captures whatever player is set at first access; a later
					// player change is not passed on to it.
					_questMgr.ParentChara = player;
				}
				return _questMgr;
			}
		}

        CurrencyManager _currencyMgr;
        public CurrencyManager CurrencyMgr {
            get {
                if (_currencyMgr == null) {
                    _currencyMgr = new CurrencyManager();
                }
                return _currencyMgr;
            }
        }

        MailManager _mailMgr;
        public MailManager MailMgr {
            get {
                if (_mailMgr == null) {
                    _mailMgr = new MailManager();
                }
                return _mailMgr;
            }
        }

        StatisticManager _statisticMgr;
        public StatisticManager StatisticMgr {
            get {
                if (_statisticMgr == null) {
                    _statisticMgr = new StatisticManager();
                }
                return _statisticMgr;
            }
        }

        ActivityManager _activityMgr;
        public ActivityManager ActivityMgr {
            get {
                if (_activityMgr == null) {
                    _activityMgr = new ActivityManager();
                }
                return _activityMgr;
            }
        }

        PlayerAccount _account;
		public PlayerAccount Account {
			get{
				if (_account == null) {
					_account = new PlayerAccount();
				}
				return _account;
			}
            set {
				_account = value;
			}
		}

		/// <summary>
		/// Setting a non-null player back-links it to this manager, which
		/// Player.UpdateByStorageData checks before applying profession stats.
		/// </summary>
		Player _player;
		public Player player {
			get{
				return _player;
			}
            set {
				_player = value;
				if (_player != null) {
					_player.ParentManager = this;
				}
			}
		}

		SingleplayStatus _singleplayStatus;
		public SingleplayStatus singleplayStatus {
			get{
				if (_singleplayStatus == null){
					_singleplayStatus = new SingleplayStatus();
				}
				return _singleplayStatus;
			}
		}

		SignInManager _signInMgr;
		public SignInManager SignInMgr {
			get{
				if (_signInMgr == null){
					_signInMgr = new SignInManager();
				}
				return _signInMgr;
			}
		}

		/// <summary>
		/// Reads and writes through player, so it needs a non-null player.
		/// </summary>
		public int PlayerUID{
			get{
                return player.PlayerUID;
			}
			set{
                player.PlayerUID = value;
			}
		}

		FriendManager _friendMgr;
		public FriendManager FriendMgr {
			get{
				if (_friendMgr == null){
					_friendMgr = new FriendManager();
				}
				return _friendMgr;
			}
		}

		SpreadManager _spreadMgr;
		public SpreadManager SpreadMgr {
			get{
				if (_spreadMgr == null){
					_spreadMgr = new SpreadManager();
					// Prototype data is loaded once, on first access.
					_spreadMgr.UpdateByPrototype();
				}
				return _spreadMgr;
			}
		}

		ShopManager _shopMgr;
		public ShopManager ShopMgr {
			get{
				if (_shopMgr == null){
					_shopMgr = new ShopManager();
				}
				return _shopMgr;
			}
		}

		StageManager _stageMgr;
		public StageManager StageMgr {
			get{
				if (_stageMgr == null){
					_stageMgr = new StageManager();
				}
				return _stageMgr;
			}
		}

		CutSceneManager _cutSceneMgr;
		public CutSceneManager CutSceneMgr {
			get{
				if (_cutSceneMgr == null){
					_cutSceneMgr = new CutSceneManager();
				}
				return _cutSceneMgr;
			}
		}
			
		/// <summary>
		/// Builds a player from the class asset with the account's UID and name, and makes that
		/// account current. The returned player is not assigned to player.
		/// </summary>
		public Player Create(CharacterClassType classType, PlayerAccount account){
			CharacterAsset asset = CharacterDatabase.Instance.GetByClass(classType);

			Player newPlayer = new Player(asset);
            newPlayer.PlayerUID = account.UID;
            newPlayer.Name = account.Name;

			Account = account;

			return newPlayer;
		}

		/// <summary>
		/// Builds a player from the class asset alone; rebirth and profession are not applied here.
		/// </summary>
		public Player CreatePlayer(CharacterClassType classType, int rebirth, int profession) {
			CharacterAsset asset = CharacterDatabase.Instance.GetByClass(classType);

			Player newPlayer = new Player(asset);
			return newPlayer;
		}

        /// <summary>
        /// Only initialises sub-managers when this manager's player is the current Instance's
        /// player.
        /// </summary>
        public void Init() {
            if (player != Instance.player) {
                return;
            }

            QuestMgr.Init();
			CutSceneMgr.Init();

            BattleHUDManager.Instance.Init();
        }

        /// <summary>
        /// Teardown order: stop all jobs first so none run against released objects, then release
        /// HUD, quests, cut scenes and stages. After that the player is recycled, stored personal
        /// data is cleared, and finally GameRoot is released.
        /// </summary>
        public void Release() {
            Utility.JobSystem.JobManager.Instance.StopAllJob();

            BattleHUDManager.Instance.Release();

            QuestMgr.Release();

            CutSceneMgr.Release();

            StageMgr.Release();

            if (player != null) {
                player.Recycle();
                player = null;
            }

            DataManager.ClearMyStorageData();

            GameRoot.Instance.Release();
        }
    }

    /// <summary>
    /// The player-side Character; pet, inventory and star-formation managers are created on first
    /// access and bound to this player.
    /// </summary>
    public class Player : Character {
        PlayerManager _parentManager;
        PetManager _petMgr;
        GameSystem.ItemSystem.InventoryManager _inventoryMgr;
        StarFormationManager _starFormationMgr;

        public Player() {
        }

		public Player(CharacterAsset asset) : base(asset) {
        }
			
        /// <summary>
        /// Stored in the inherited _uid field.
        /// </summary>
        public int PlayerUID {
            get {
                return _uid;
            }
            set {
                _uid = value;
            }
        }

        public PlayerManager ParentManager {
            get {
                return _parentManager;
            }
            set {
                _parentManager = value;
            }
        }

        public PetManager PetMgr {
            get {
                if (_petMgr == null) {
                    _petMgr = new PetManager();
                    _petMgr.ParentChara = this;
                }
                return _petMgr;
            }
        }

        public GameSystem.ItemSystem.InventoryManager InventoryMgr {
            get {
                if (_inventoryMgr == null) {
                    _inventoryMgr = new GameSystem.ItemSystem.InventoryManager();
                    _inventoryMgr.ParentChara = this;
                }
                return _inventoryMgr;
            }
        }

        public StarFormationManager StarFormationMgr {
            get {
                if (_starFormationMgr == null) {
                    _starFormationMgr = new StarFormationManager();
                    _starFormationMgr.ParentPlayer = this;
                }
                return _starFormationMgr;
            }
        }

        /// <summary>
        /// The first access creates a PlayerLevel bound to this player.
        /// </summary>
        public override EntityLevel Level {
            get {
                if (_level == null){
                    _level = new PlayerLevel();
                    _level.ParentChara = this;
                }
                return _level;
            }
        }

		/// <summary>
		/// Adds every balloon config with caster_type 1 whose caster_id is this class or 0;
		/// caster_id 0 therefore applies to every class.
		/// </summary>
		public override void InitConversation () {
			base.InitConversation ();

			foreach(balloon_config cfg in PrototypeStorage.Instance.dict_balloon_config.Values){
				if(cfg.caster_type == 1)
				{
					if(cfg.caster_id == (int)this.ClassType || cfg.caster_id == 0)
					{
						ConversationMgr.AddConversationByPrototype(cfg);
					}
				}
			}
		}

		public override void Active () {
			base.Active ();

			// The actor's GameObject is shown before conversations are set up.
			OwnerActor.gameObject.SetActive(true);
			InitConversation();
		}

		public override void Deactive () {
			base.Deactive ();

			// Navigation is stopped always; AI only when one exists.
			OwnerActor.aiNaviAgent.Stop(this, true);

			if (AI != null) {
				AI.Stop();
			}
		}

		/// <summary>
		/// Casts skill 18 at once, then hides the model after a 0.7 second job.
		/// </summary>
		public override void TeleportOut () {
			base.TeleportOut ();

			GameSystem.SkillSystem.Skill skill = GameSystem.SkillSystem.SkillManager.CreateSkill(18);
			skill.Cast(this, null);

            Utility.JobSystem.Job.Make(TeleportOutJob());
		}

		IEnumerator TeleportOutJob() {
			yield return new WaitForSeconds(0.7f);
			OwnerActor.ActiveModel(false);
		}

		/// <summary>
		/// The model is shown before skill 17 is cast.
		/// </summary>
		public override void TeleportIn () {
			base.TeleportIn ();

			OwnerActor.ActiveModel (true);

			GameSystem.SkillSystem.Skill skill = GameSystem.SkillSystem.SkillManager.CreateSkill(17);
			skill.Cast(this, null);
		}

        /// <summary>
        /// Holds the pending removal job so a second death restarts it instead of stacking another.
        /// </summary>
        Utility.JobSystem.Job removeJob;
		public override void Die (Damage damage, bool instantRemove)
		{
			base.Die (damage, instantRemove);

            bool shouldRemove = false;
            // Removal is scheduled only when there is no PlayerManager, or when this is not the
            // local player and instantRemove is true. The local player is never auto-removed while
            // a manager exists.
            if (PlayerManager.Instance != null && this != PlayerManager.Instance.player && instantRemove == true) {
                shouldRemove = true;
            }
            else if (PlayerManager.Instance == null){
                shouldRemove = true;
            }
            if (shouldRemove) {
                if (removeJob != null) {
                    removeJob.KillJob();
                }
                removeJob = Utility.JobSystem.Job.Make(RemoveJob());
			}
		}

		/// <summary>
		/// Marks the player deleted 0.5 seconds after death.
		/// </summary>
		IEnumerator RemoveJob() {
			yield return new WaitForSeconds(0.5f);
			IsDeleted = true;
		}

		/// <summary>
		/// Returns the given particle instance to the pool after time seconds, if it still exists.
		/// </summary>
		IEnumerator AutoDestroy(GameObject ParticleInstance, float time) {
			yield return new WaitForSeconds(time);

			if(ParticleInstance != null) {
				ObjectPool.ReturnObjectToPool(ParticleInstance);
				ParticleInstance = null;
			}
		}

		/// <summary>
		/// Profession stats are only rebuilt for a player with a ParentManager, and only when the
		/// stored profession or reborn level differs from the current one. The base update runs in
		/// every case.
		/// </summary>
		public override void UpdateByStorageData (character_info info)
		{
            GameDebug.BeginSample("Player.UpdateByStorageData");
            PlayerUID = info.id;

            if (ParentManager != null) {
                if (ProfessionId != info.profession || RebirthLevel != info.reborn) {
                    profession = EvolveMgr.GetEvolveProfession(info.profession, info.reborn);
                    rebirth = EvolveMgr.GetEvolveRebirth(info.reborn);

                    // Old profession modifiers are removed first, so the new ones replace them
                    // instead of adding to them.
                    Stats.ClearAllModifiersBySource(StatModifierSource.Profession, false);

                    foreach (profession_config config in PrototypeStorage.Instance.dict_profession_config.Values) {
                        if (config.reborn == info.reborn && config.profession_id == info.profession) {
                            // Parses the config's attrib string into id/value pairs; each id is
                            // used as an ActorStatType.
                            List<id_and_float> attributes = DataParserHelper.getIdAndFloatsFromString(config.attrib);
                            foreach (id_and_float attr in attributes) {
                                // Zero values are skipped, so they add no modifier.
                                if (attr.value != 0) {
                                    ActorStatType statType = (ActorStatType)attr.id;

                                    ActorAttribute statAttr = Stats.GetStat<ActorAttribute>(statType);
                                    StatModifier statModifier = StatModifier.CreateInstance(StatModifierType.StatModifierBaseAdd);
                                    statModifier.Value = attr.value;
                                    statModifier.Source = StatModifierSource.Profession;
                                    statAttr.AddModifier(statModifier);
                                }
                            }
                            // Only the first config matching both reborn and profession is
                            // applied.
                            break;
                        }
                    }

                    // Recomputes stats once after all modifiers are added.
                    Stats.UpdateAllStatModifiers();
                }
            }

            base.UpdateByStorageData(info);
            GameDebug.EndSample();
		}

		public override void Recycle ()
		{
			// The actor's GameObject is destroyed before the base recycle, then the inventory and
			// star-formation managers are released and dropped.
			if (OwnerActor != null) {
				GameObject.Destroy(OwnerActor.gameObject);
				OwnerActor = null;
			}

			base.Recycle ();

			if (_inventoryMgr != null) {
				_inventoryMgr.Release();
				_inventoryMgr = null;
			}

            if (_starFormationMgr != null) {
                _starFormationMgr.Recycle();
                _starFormationMgr = null;
            }
		}

		public override void ApplyDamage (Damage dmg)
		{
			base.ApplyDamage (dmg);

			if (OwnerActor != null) {
				OwnerActor.PlayHitEffect(dmg);
			}
		}

		public override void TriggerPowerChangeEvent ()
		{
			base.TriggerPowerChangeEvent ();

			SyncPower ();
		}

		/// <summary>
		/// Sends Power to the server only when syncing is enabled, this is the local player and its
		/// UID matches the stored character id. It must also differ from the stored battle_power:
		/// stored 1200 and Power 1250 send a sync, while equal values send nothing.
		/// </summary>
		public void SyncPower(){
			if (!GameManager.IsSyncPower) {
				return;
			}
            if (DataStorage.Instance.my_character_info != null && 
				PlayerManager.Instance != null && this == PlayerManager.Instance.player &&
                PlayerManager.Instance.player.PlayerUID == DataStorage.Instance.my_character_info.id &&
                Power != DataStorage.Instance.my_character_info.battle_power) {

                Protocol_character.SyncAttrib(Power);
			}
		}
    }
}
