/*
 * Serializable definition of a character or monster template. It holds class, race, skills as int
 * ids, model and effect prefabs, icon data, professions, body parts, pet settings and a nested
 * StatConfigAsset. Collection and nested-asset properties create their backing object on first
 * read, so callers never see them as null. CopyFrom duplicates another asset's data, building
 * fresh nested lists and objects while sharing the Unity object references. UpdateByPrototype
 * overwrites the descriptive fields from a monster_config prototype. LoadFromText pushes a stat
 * CSV into the shared StatLevelDatabase rather than into this asset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameSystem
{
    [Serializable]
	public class CharacterAsset : BaseDatabaseAsset, ISerializationCallbackReceiver
	{
        [SerializeField]
        private StatConfigAsset _stats;
        /// <summary>
        /// A new StatConfigAsset is created lazily when the serialized field is null. Its
        /// constructor already fills one entry per ActorStatType.
        /// </summary>
        public StatConfigAsset StatAsset
        {
            get
            {
                if (_stats == null)
                {
                    _stats = new StatConfigAsset();
                }
                return _stats;
            }
        }

        [SerializeField]
        private CharacterClassType _classType;
        public CharacterClassType ClassType
        {
            get { return _classType; }
            set { _classType = value; }
        }

        [SerializeField]
        private int _rebirthLevel;
        public int RebirthLevel
        {
            get
            {
                return _rebirthLevel;
            }
            set
            {
                _rebirthLevel = value;
            }
        }


        /// <summary>
        /// CSV TextAsset kept with the character. CopyFrom copies only the reference, and
        /// LoadFromText is what turns CSV text into stat data.
        /// </summary>
        [SerializeField]
        private TextAsset _characterStatCSV;
        public TextAsset StatCSV
        {
            get
            {
                return _characterStatCSV;
            }
            set
            {
                _characterStatCSV = value;
            }
        }

        [SerializeField]
        private List<int> _skills;
        /// <summary>
        /// Skill ids as plain ints; CopyFrom rebuilds this list element by element, so two assets
        /// do not share the list object.
        /// </summary>
        public List<int> Skills
        {
            get
            {
                if (_skills == null)
                {
                    _skills = new List<int>();
                }
                return _skills;
            }
        }

        [SerializeField]
        private GameObject _model;
        public GameObject Model
        {
            get { return _model; }
            set { _model = value; }
        }

        [SerializeField]
        private GameObject _deathEffect;
        public GameObject DeathEffect
        {
            get { return _deathEffect; }
            set { _deathEffect = value; }
        }

        [SerializeField]
        private Sprite _icon;
        public Sprite Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        [SerializeField]
        private string _iconName;
        public string IconName
        {
            get
            {
                return _iconName;
            }
            set
            {
                _iconName = value;
            }
        }

        [SerializeField]
        private RaceType _raceType;
        public RaceType Race
        {
            get
            {
                return _raceType;
            }
            set
            {
                _raceType = value;
            }
        }

        [SerializeField]
        private List<ProfessionAsset> _professions;
        /// <summary>
        /// Created lazily; CopyFrom fills it with new ProfessionAsset copies rather than the
        /// source's instances.
        /// </summary>
        public List<ProfessionAsset> Professions
        {
            get
            {
                if (_professions == null)
                {
                    _professions = new List<ProfessionAsset>();
                }
                return _professions;
            }
        }

        [SerializeField]
        private List<BodyPartAsset> _bodyParts;
        public List<BodyPartAsset> BodyParts
        {
            get
            {
                if (_bodyParts == null)
                {
                    _bodyParts = new List<BodyPartAsset>();
                }
                return _bodyParts;
            }
        }

        [SerializeField]
        private PetConfig _petConfig;
        /// <summary>
        /// Lazily created so CopyFrom can call petConfig.CopyFrom without a null check.
        /// </summary>
        public PetConfig petConfig
        {
            get
            {
                if (_petConfig == null)
                {
                    _petConfig = new PetConfig();
                }
                return _petConfig;
            }
        }

        [SerializeField]
        private int _templateId;
        public int TemplateId
        {
            get
            {
                return _templateId;
            }
            set
            {
                _templateId = value;
            }
        }

        [SerializeField]
        private string _description;
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        [SerializeField]
        private float _bossScale;
        public float BossScale
        {
            get { return _bossScale; }
            set { _bossScale = value; }
        }

        [SerializeField]
        private string _defaultSE;
        public string DefaultSE
        {
            get
            {
                return _defaultSE;
            }
            set
            {
                _defaultSE = value;
            }
        }

        /// <summary>
        /// Finds or creates the StatLevelDatabase entry named after the TextAsset, then hands it
        /// the text. A null asset does nothing.
        /// </summary>
        public void LoadFromText(TextAsset asset)
        {
            if (asset != null)
            {
                // The lookup key is the TextAsset's name, so two characters that use the same CSV
                // file update one shared entry.
                var stat = StatLevelDatabase.Instance.GetByName(asset.name);
                if (stat == null)
                {
                    stat = new StatLevelAsset();
                    // A missing entry is registered in the database before it is filled, using the
                    // database's next id and the file's name.
                    stat.Id = StatLevelDatabase.Instance.GetNextId();
                    stat.Name = asset.name;
                    StatLevelDatabase.Instance.Add(stat);
                }
                stat.UpdateByCSV(asset.text);
            }
        }

        /// <summary>
        /// Public, so it is serialized without SerializeField; CopyFrom copies it along with the
        /// other fields.
        /// </summary>
        public bool DisplayPetConfig;
        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
          
        }

        /// <summary>
        /// Copies every field from another CharacterAsset after the base copy. Value fields and
        /// Unity object references (Model, DeathEffect, Icon, StatCSV) are assigned directly. The
        /// lists are cleared and refilled, and the nested StatAsset and petConfig receive CopyFrom
        /// into this asset's own instances.
        /// </summary>
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            var chara = (CharacterAsset)asset;
            if (chara != null)
            {
                // StatAsset on both sides goes through the lazy getter, so a source without stats
                // yields a freshly constructed default config.
                this.StatAsset.CopyFrom(chara.StatAsset);
                this.ClassType = chara.ClassType;
                this.Skills.Clear();
                foreach(var skill in chara.Skills)
                {
                    this.Skills.Add(skill);
                }
                this.Model = chara.Model;
                this.DeathEffect = chara.DeathEffect;
                this.Race = chara.Race;
                this.Icon = chara.Icon;
                this.IconName = chara.IconName;
                this.TemplateId = chara.TemplateId;
                this.Description = chara.Description;
                this.BossScale = chara.BossScale;
                this.DefaultSE = chara.DefaultSE;
                this.RebirthLevel = chara.RebirthLevel;
                this.DisplayPetConfig = chara.DisplayPetConfig;
                // Each profession and body part is rebuilt as a new object via CopyFrom, so later
                // edits to this asset's entries do not touch the source.
                this.Professions.Clear();
                foreach (var profession in chara.Professions)
                {
                    var prof = new ProfessionAsset();
                    prof.CopyFrom(profession);
                    this.Professions.Add(prof);
                }
                this.BodyParts.Clear();
                foreach (var bp in chara.BodyParts)
                {
                    var part = new BodyPartAsset();
                    part.CopyFrom(bp);
                    this.BodyParts.Add(part);
                }
                this.StatCSV = chara.StatCSV;
                this.petConfig.CopyFrom(chara.petConfig);
            }
        }

        /// <summary>
        /// Overwrites id, template id, description, icon name, name, boss scale and sound effect
        /// from a prototype config. Class, race, skills, stats and models are left as they are.
        /// </summary>
        public void UpdateByPrototype(monster_config config)
        {
            this.Id = config.id;
            this.TemplateId = config.template;
            this.Description = config.desc;
            this.IconName = config.icon;
            this.Name = config.name;
            this.BossScale = config.scale;
            this.DefaultSE = config.sound_effect;
        }
	}
}
