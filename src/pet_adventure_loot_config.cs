/*
 * Serializable loot row whose default level range runs from 1 to 9999. The per-rarity loot,
 * additional loot and time_rate fields are strings that start empty.
 */
using System;
using UnityEngine;


[Serializable]
public class pet_adventure_loot_config
{
    public int id = 1;
    public int level_min = 1;
    public int level_max = 9999;
    public string loot_rare_2 = string.Empty;
    public string loot_rare_3 = string.Empty;
    public string loot_rare_4 = string.Empty;
    public string loot_rare_5 = string.Empty;
    public string loot_additional = string.Empty;
    public string time_rate = string.Empty;
}
