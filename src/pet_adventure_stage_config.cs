/*
 * Serializable adventure stage row. level_min and level_max default to 1 and 9999, name and
 * descripition to bracketed placeholders, and the icon and three background layers to empty
 * strings.
 */
using System;
using UnityEngine;


[Serializable]
public class pet_adventure_stage_config
{
    public int id = 1;
    public string name = "[name]";
    public string descripition = "[descripition]";
    public int level_min = 1;
    public int level_max = 9999;
    public int rare = 1;
    public string monster_id = string.Empty;
    public int stage_map = 1;
    public int weight = 1;
    public int treasure_rate = 1;
    public int base_success_rate = 1;
    public string icon = string.Empty;
    public string bg_far = string.Empty;
    public string bg_middle = string.Empty;
    public string bg_near = string.Empty;
}
