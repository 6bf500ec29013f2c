/*
 * Builds and owns a character's evolve chain: the professions for its class and the rebirths for
 * its current rebirth level, linked in sequence through NextEvolve. UpdateByPrototype builds only
 * the chain from prototype configs. InitQuest also attaches evolve quests made from each config's
 * conditions and registers them with the quest manager. BindCallbacks hooks the parent character
 * so that a rebirth rebuilds the quests for the new level. CanUpgrade and CanRebirth check the
 * current profession's next step and its quest, and ParentChara must be set before any of this
 * runs.
 */
namespace GameSystem
{
	using System.Collections.Generic;

	public class EvolveManager
	{
		private Character _parentChara;
		private List<Evolve> _evolves;

		/// <summary>
		/// Resolves through the player held by PlayerManager and returns null when no PlayerManager
		/// exists.
		/// </summary>
		public static EvolveManager Instance
		{
			get
			{
				if (PlayerManager.Instance == null)
				{
					return null;
				}
				return PlayerManager.Instance.player.EvolveMgr;
			}
		}

		public Character ParentChara
		{
			get { return _parentChara; }
			set { _parentChara = value; }
		}

		public bool CanUpgrade
		{
			get
			{
				Profession nextProfession = ParentChara.profession.NextEvolve as Profession;
				// Professions built without objectives leave UpgradeQuest null, which counts
				// as not upgradable.
				return nextProfession != null && nextProfession.UpgradeQuest != null && nextProfession.UpgradeQuest.Completed;
			}
		}

		public List<Evolve> Evolves
		{
			get
			{
				if (_evolves == null)
				{
					_evolves = new List<Evolve>();
				}
				return _evolves;
			}
		}

		public bool CanRebirth
		{
			get
			{
				// Unlike CanUpgrade, this reads the local player's profession rather than
				// ParentChara's.
				Rebirth nextRebirth = PlayerManager.Instance.player.profession.NextEvolve as Rebirth;
				return nextRebirth != null && nextRebirth.UpgradeQuest != null && nextRebirth.UpgradeQuest.Completed;
			}
		}

		public int RebirthLevelMax
		{
			get
			{
				return 1;
			}
		}	

		public void CharacterRebirth()
		{

		}

		public void CharacterUpgrade()
		{
		}

		/// <summary>
		/// Returns the first profession that matches both id and rebirth level. With no match it
		/// falls back to the first entry, which gives null if the list is empty or that entry is a
		/// rebirth.
		/// </summary>
		public Profession GetEvolveProfession(int professionId, int rebirthLevel)
		{
			foreach (Evolve evolve in Evolves)
			{
				Profession profession = evolve as Profession;
				if (profession != null && profession.ProfessionId == professionId
					&& profession.RebirthLevel == rebirthLevel)
				{
					return profession;
				}
			}
			return Evolves.Count > 0 ? Evolves[0] as Profession : null;
		}

		public Rebirth GetEvolveRebirth(int rebirth)
		{
			foreach (Evolve evolve in Evolves)
			{
				Rebirth tmpEvolveRebirth = evolve as Rebirth;
				if (tmpEvolveRebirth != null && tmpEvolveRebirth.RebirthLevel == rebirth)
				{
					return tmpEvolveRebirth;
				}
			}

			return null;
		}

		public static Profession GetProfession(CharacterClassType classType, int proLevel, int rebirth)
		{
			Profession profession = ProfessionDatabase.Instance.CreateProfessionInstance(classType, proLevel, rebirth);
			return profession;
		}

		public void BindCallbacks()
		{
			// Each bind needs a matching UnBindCallbacks, or the manager stays subscribed to the
			// character.
			ParentChara.OnCharacterRebirth += OnRebirthLevelChangeCallback;
			ParentChara.OnProfessionChange += OnProfessionChangeCallback;
		}

		public void UnBindCallbacks()
		{
			ParentChara.OnCharacterRebirth -= OnRebirthLevelChangeCallback;
			ParentChara.OnProfessionChange -= OnProfessionChangeCallback;
		}

		void OnRebirthLevelChangeCallback(object sender, System.EventArgs e)
		{
			InitQuest();
		}

		void OnProfessionChangeCallback(object sender, System.EventArgs e)
		{
		}

		public void Init()
		{
			// custom character needn't init quest
			if (ParentChara.GetType() != typeof(Player))
			{
				// The type check is an exact match, so subclasses of Player also return here.
				return;
			}

			// use prototype
			UpdateByPrototype();
		}

		public void UpdateByPrototype()
		{
			// Rebuilt from scratch. Professions are appended first and rebirths after, so the last
			// matching profession links to the first matching rebirth.
			Evolves.Clear();

			Evolve tempEvolve = null;
			foreach (profession_config config in PrototypeStorage.Instance.dict_profession_config.Values)
			{
				if (config.career != (int)ParentChara.ClassType)
				{
					continue;
				}

				if (config.reborn != ParentChara.RebirthLevel)
				{
					continue;
				}
				// For example, profession_id 1203 gives 1203 % 100 = 3, and minus one that is 2.
				int tmpProfessionlevel = config.profession_id % 100 - 1;

				Profession tmpProfession = GetProfession(ParentChara.ClassType, tmpProfessionlevel, ParentChara.RebirthLevel);
				tmpProfession.ProfessionId = config.profession_id;

				// setup Evolves link
				if (tempEvolve != null)
				{
					tempEvolve.NextEvolve = tmpProfession;
				}
				tempEvolve = tmpProfession;

				Evolves.Add(tmpProfession);
			}

			foreach (reborn_config config in PrototypeStorage.Instance.dict_reborn_config.Values)
			{
				if (config.reborn != ParentChara.RebirthLevel)
				{
					continue;
				}

				Rebirth tmpEvolve = new Rebirth();
				tmpEvolve.UpdateByPrototype(config);
				// setup Evolves link
				if (tempEvolve != null)
				{
					tempEvolve.NextEvolve = tmpEvolve;
				}
				tempEvolve = tmpEvolve;

				Evolves.Add(tmpEvolve);
			}
		}

		/// <summary>
		/// Runs only for the local player's character when a PlayerManager exists. It discards all
		/// existing evolve quests and sets the player's profession and rebirth to null before
		/// rebuilding the chain.
		/// </summary>
		public void InitQuest()
		{
			if (PlayerManager.Instance != null && PlayerManager.Instance.PlayerUID != ParentChara.UID)
			{
				return;
			}

			QuestCollection questCollection = QuestManager.Instance.GetQuests(QuestType.Evolve);
			questCollection.Clear();
			Evolves.Clear();

			Player player = PlayerManager.Instance.player;
			player.profession = null;
			player.rebirth = null;

			Evolve tempEvolve = null;
			foreach (profession_config config in PrototypeStorage.Instance.dict_profession_config.Values)
			{
				if (config.career != (int)player.ClassType)
				{
					continue;
				}

				if (config.reborn != player.RebirthLevel)
				{
					continue;
				}
				int tmpProfid = config.profession_id % 100 - 1;
				QuestEvolve tmpQuestEvolve = new QuestEvolve();
				UpdateQuestConditions(tmpQuestEvolve, config.condition);
				CommonObjective tmpCommonObj;

				// A minlevel of 0 or 1 adds no level objective.
				if (config.minlevel > 1)
				{
					tmpCommonObj = QuestManager.CreateObjective(ENUM_CONDITION.ENUM_CONDITION_LEVEL, config.minlevel);
					tmpQuestEvolve.Objectives.AddObjective(tmpCommonObj);
				}

				Profession tmpProfession = GetProfession(player.ClassType, tmpProfid, player.RebirthLevel);
				tmpProfession.ProfessionId = config.profession_id;
				// A step with no objectives keeps a null UpgradeQuest and adds no quest to the
				// collection.
				if (tmpQuestEvolve.Objectives.Count > 0)
				{
					tmpProfession.UpgradeQuest = tmpQuestEvolve;
					tmpQuestEvolve.OnQuestComplete += OnProfessionQuestCompleteCallaback;
					questCollection.AddQuest(tmpQuestEvolve);
				}

				// setup Evolves link
				if (tempEvolve != null)
				{
					tempEvolve.NextEvolve = tmpProfession;
				}
				tempEvolve = tmpProfession;

				Evolves.Add(tmpProfession);
			}

			foreach (reborn_config config in PrototypeStorage.Instance.dict_reborn_config.Values)
			{
				if (config.reborn != player.RebirthLevel)
				{
					continue;
				}

				QuestEvolve tmpQuestEvolve = new QuestEvolve();
				UpdateQuestConditions(tmpQuestEvolve, config.condition);

				Rebirth tmpEvolve = new Rebirth();
				tmpEvolve.UpdateByPrototype(config);
				if (tmpQuestEvolve.Objectives.Count > 0)
				{
					tmpEvolve.UpgradeQuest = tmpQuestEvolve;
					tmpQuestEvolve.OnQuestComplete += OnRebirthQuestCompleteCallback;
					questCollection.AddQuest(tmpQuestEvolve);
				}
				// setup Evolves link
				if (tempEvolve != null)
				{
					tempEvolve.NextEvolve = tmpEvolve;
				}
				tempEvolve = tmpEvolve;

				Evolves.Add(tmpEvolve);
			}

			// Called once, after all quests have been added.
			questCollection.Init();
		}

		/// <summary>
		/// Each completion handler unsubscribes itself, so a quest notifies this manager at most
		/// once.
		/// </summary>
		void OnProfessionQuestCompleteCallaback(object sender, QuestEventArgs e)
		{
			e.quest.OnQuestComplete -= OnProfessionQuestCompleteCallaback;
		}

		void OnRebirthQuestCompleteCallback(object sender, QuestEventArgs e)
		{
			e.quest.OnQuestComplete -= OnRebirthQuestCompleteCallback;
		}

		/// <summary>
		/// Turns each parsed condition into an objective; condition values are truncated to int.
		/// </summary>
		void UpdateQuestConditions(Quest quest, string conStr)
		{
			List<condition> condits = DataParserHelper.getConditionsFromString(conStr);

			foreach (condition con in condits)
			{
				CommonObjective commonObj = QuestManager.CreateObjective((ENUM_CONDITION)con.id, (int)con.value);
				commonObj.Description = DataParserHelper.getConditionDescription(con, 1);
				quest.Objectives.AddObjective(commonObj);
			}
		}

		/// <summary>
		/// After this the list is dropped, and the Evolves getter creates an empty one on its next
		/// read.
		/// </summary>
		public virtual void Release()
		{
			foreach (Evolve evolve in Evolves)
			{
				evolve.Release();
			}
			Evolves.Clear();
			_evolves = null;
		}
	}
}
