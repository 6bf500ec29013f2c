/*
 * Player level whose experience requirement is read from the level_config table.
 */
using UnityEngine;

namespace GameSystem
{
    public class PlayerLevel : EntityLevel
    {
        public PlayerLevel()
        {
        }
        
        /// <summary>
        /// Scans the rows for the current RebirthLevel and level + 1; level 9 reads the row with
        /// level 10. Returns 0 when no row matches.
        /// </summary>
        public override int GetExpRequiredForLevel(int level)
        {
            foreach (level_config config in PrototypeStorage.Instance.dict_level_config.Values)
            {
                if (config.reborn == RebirthLevel && config.level == level + 1)
                {
                    return config.exp;
                }
            }
            
            return 0;
        }
    }
}
