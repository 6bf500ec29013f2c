/*
 * Declares two serializable row types with identical fields and defaults. Their text fields start
 * as bracketed placeholders and every integer starts at 1.
 */
using System;
using UnityEngine;


[Serializable]
public class pet_adventure_attrib_config
{
    public int id = 1;

    public int type = 1;

    public string name = "[name]";
    public string descripition = "[descripition]";
    public string icon = "[icon]";
    public int rare = 1;
    public int value = 1;
    public int weight_free = 1;
    public int weight_buy = 1;
}

/// <summary>
/// A separate type from the class above, even though its fields and defaults match.
/// </summary>
[Serializable]
public class pet_adventure_skill_config
{
    public int id = 1;

    public int type = 1;
    public string name = "[name]";
    public string descripition = "[descripition]";
    public string icon = "[icon]";
    public int rare = 1;
    public int value = 1;
    public int weight_free = 1;
    public int weight_buy = 1;
}
