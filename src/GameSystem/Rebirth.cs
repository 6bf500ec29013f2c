/*
 * Represents one rebirth tier as an Evolve, adding a maximum level and filling itself from the
 * reborn configs in PrototypeStorage.
 */
using UnityEngine;

namespace GameSystem
{
    public class Rebirth : Evolve
    {
        // Member
        private int _levelMax;

        // Constructor
        public Rebirth()
        {
        }

        // Property
        public int LevelMax
        {
            get { return _levelMax; }
            set { _levelMax = value; }
        }

        public void UpdateByPrototype(int rebirth)
        {
            // Uses the first config whose reborn value equals the argument. If none matches, the
            // object keeps its current values.
            foreach (reborn_config config in PrototypeStorage.Instance.dict_reborn_config.Values)
            {
                if (config.reborn == rebirth)
                {
                    UpdateByPrototype(config);
                    break;
                }
            }
        }

        public void UpdateByPrototype(reborn_config config)
        {
            Id = config.id;
            LevelMax = config.maxlevel;
            RebirthLevel = config.reborn;
            Description = config.description;
        }

        public override void CopyFrom(Evolve evolve)
        {
            base.CopyFrom(evolve);
            
            Rebirth rebirth = evolve as Rebirth;
            if (rebirth != null)
            {
                // LevelMax is the only extra field; all other fields come from the base copy
                // above.
                LevelMax = rebirth.LevelMax;
            }
        }
    }
}
