/*
 * Level whose experience requirement is read from the level_config table.
 */
using UnityEngine;

namespace GameSystem
{
    public class DefaultLevel : EntityLevel
    {
        public DefaultLevel()
        {
        }
        
        /// <summary>
        /// Finds the row for the current RebirthLevel and the next level, so level 4 reads the row
        /// with level 5. Returns 0 when no row matches.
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
