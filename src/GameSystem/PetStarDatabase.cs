/*
 * Builds the per-star data that Pet.UpdateSkillsByLevel reads. UpdateByPrototype walks the star
 * upgrade rows and gives each star a cumulative snapshot. Each snapshot holds the previous star's
 * skill levels plus one level on the skill the row names, and the master-skill flag once any
 * earlier row enabled it. The database is reached through an Instance loaded on first use, or is
 * replaced when LoadDatabase's async load completes.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


namespace GameSystem
{
    [System.Serializable]
    public class PetStarData : BaseDatabaseAsset
    {
        [SerializeField]
        List<int> _skillLevels;

        [SerializeField]
        bool _enableMasterSkill;

        public PetStarData()
        {

        }

        public List<int> SkillLevels
        {
            get
            {
                if(_skillLevels==null)
                {
                    _skillLevels=new List<int>();
                }
                return _skillLevels;
            }
        }

        public bool EnableMasterSkill
        {
            get
            {
                return _enableMasterSkill;
            }
            set
            {
                _enableMasterSkill=value;
            }
        }

        public void CopyFrom(PetStarData data)
        {
            // Copies the list element by element, so later edits to one star's list leave the
            // source untouched.
            SkillLevels.Clear();
            foreach (var item in data.SkillLevels)
            {
                SkillLevels.Add(item);
            }

            EnableMasterSkill = data.EnableMasterSkill;
        }
    }


    public class PetStarDatabase : BaseDatabase<PetStarData>
    {
        const string DatabasePath = "Resources/Databases/";
        const string DatabaseName = "petStarDatabase.asset";

        static PetStarDatabase _instance;
        public static PetStarDatabase Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = GetDatabase<PetStarDatabase>(DatabasePath, DatabaseName);
                }
                return _instance;
            }
        }

        public override void UpdateByPrototype()
        {
            base.UpdateByPrototype();

            Objects.Clear();

            bool enableMasterSkill = false;
            PetStarData currentData = new PetStarData();
            foreach (pet_star_upgrade_config element in PrototypeStorage.Instance.dict_pet_star_upgrade_config.Values)
            {
                PetStarData data = new PetStarData();
                // Each row starts from the previous row's result, so levels accumulate. Rows with
                // add_battle_skill 1, 1, 2 give [1], [2] and [2, 1].
                data.CopyFrom(currentData);
                data.Id = element.id;

                Instance.Add(data);

                if (element.add_battle_skill > 0)
                {
                    // The list grows by at most one entry per row, so a row's add_battle_skill may
                    // exceed the current count by one at most.
                    if (data.SkillLevels.Count < element.add_battle_skill)
                    {
                        data.SkillLevels.Add(0);
                    }
                    data.SkillLevels[element.add_battle_skill - 1] += 1;
                }

				// Once any row enables the master skill, every later row keeps it enabled.
				if (element.enable_master_skill > 0 || enableMasterSkill) {
                    data.EnableMasterSkill = true;
					enableMasterSkill = true;
				}

                currentData.CopyFrom(data);
			}
		}

		static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg)
		{
			
		}
		
		static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg)
		{
			// The loaded asset replaces whatever Instance held.
			_instance= (PetStarDatabase)arg.Obj;
		}
		
		public static AssetLoadOp LoadDatabase()
		{
			var dbPath = DatabasePath;
			var dbName = DatabaseName;
			EventHandler<AssetLoadProgressEventArgs> progressFunc = LoadDatabaseProgressCallback;
			EventHandler<AssetLoadCompleteEventArgs> completeFunc = LoadDatabaseCompleteCallback;
			
			return LoadDatabaseAsync<PetStarDatabase>(dbPath, dbName, progressFunc, completeFunc);
		}
    }
}
