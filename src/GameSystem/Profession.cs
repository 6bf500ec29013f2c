/*
 * Builds runtime profession objects from profession assets and copies them between instances.
 * Profession extends Evolve with a profession id, a level and a list of ProfessionLimit entries.
 * InitWithAsset fills both the shared Evolve fields and these fields from an asset, Reset empties
 * them, and CopyFrom duplicates them from another Profession. Each ProfessionLimit holds three
 * serialized level values and can copy them from another limit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GameSystem
{
    public class Profession : Evolve
    {
        // Member
        private int _professionLevel;

        private int _professionId;

        /// <summary>
        /// Created lazily by the Limits getter, so reading it through that property never gives
        /// null.
        /// </summary>
        private List<ProfessionLimit> _limits;

        // Constructor
        public Profession()
        {
        }

        public Profession(ProfessionAsset asset)
        {
            InitWithAsset(asset);
        }

        // Property
        public List<ProfessionLimit> Limits
        {
            get
            {
                if (_limits == null)
                {
                    _limits = new List<ProfessionLimit>();
                }

                return _limits;
            }
        }

        public int ProfessionId
        {
            get { return _professionId; }
            set { _professionId = value; }
        }
        
        public int ProfessionLevel
        {
            get { return _professionLevel; }
            set
            {
                if (_professionLevel != value)
                {
                    _professionLevel = value;
                }
            }
        }

        public override void ClearCallbacks()
        {
            base.ClearCallbacks();
        }

        public void InitWithAsset(ProfessionAsset asset)
        {
            Id = asset.Id;
            Name = asset.Name;
            Description = asset.Description;
            Icon = asset.Icon;
            IconName = asset.IconName;
            Prefab = asset.Model;
            CharaClass = asset.CharaClass;
            ProfessionLevel = asset.ProfessionLevel;
            RebirthLevel = asset.RebirthLevel;
            
            // Limit
            Limits.Clear();
            // Adds the asset's own ProfessionLimit objects rather than copies, so changing an
            // entry here also changes the asset's entry. Clearing the list first keeps repeated
            // calls from piling up duplicates.
            foreach (ProfessionLimit limit in asset.Limits)
            {
                Limits.Add(limit);
            }
        }

        public override void Reset()
        {
            // Base fields are reset first, then the limit list and the level; the profession id is
            // left as it is.
            base.Reset();

            Limits.Clear();
            ProfessionLevel = 0;
        }

        public override void CopyFrom(Evolve evolve)
        {
            // The Evolve part is copied for any source, but the block below runs only when the
            // source is a Profession, so other Evolve types leave id, level and limits untouched.
            base.CopyFrom(evolve);

            Profession profession = evolve as Profession;
            if (profession != null)
            {
                ProfessionId = profession.ProfessionId;
                ProfessionLevel = profession.ProfessionLevel;

                Limits.Clear();
                foreach (ProfessionLimit limit in profession.Limits)
                {
                    // Unlike in InitWithAsset, each limit is cloned into a new object here, so
                    // later changes to the source's limits do not reach this copy.
                    ProfessionLimit newLimit = new ProfessionLimit();
                    newLimit.CopyFrom(limit);
                    Limits.Add(newLimit);
                }
            }
        }

        public override void Release()
        {
            base.Release();
        }
    }

    /// <summary>
    /// The private fields carry SerializeField so that Unity stores the three values, while code
    /// reads and writes them through the properties.
    /// </summary>
    [Serializable]
    public class ProfessionLimit
    {
        [SerializeField] private int _rebirthLevel;

        [SerializeField] private int _playerLevel;

        [SerializeField] private int _equipmentSlotLevel;

        public int RebirthLevel
        {
            get { return _rebirthLevel; }
            set { _rebirthLevel = value; }
        }

        public int PlayerLevel
        {
            get { return _playerLevel; }
            set { _playerLevel = value; }
        }

        public int EquipmentSlotLevel
        {
            get { return _equipmentSlotLevel; }
            set { _equipmentSlotLevel = value; }
        }

        /// <summary>
        /// Copies the values field by field; a null argument throws.
        /// </summary>
        public void CopyFrom(ProfessionLimit limit)
        {
            RebirthLevel = limit.RebirthLevel;
            PlayerLevel = limit.PlayerLevel;
            EquipmentSlotLevel = limit.EquipmentSlotLevel;
        }
    }
}
