/*
 * Serializable formation row with level 1 and the placeholder name "[name]" by default.
 */
using System;
using UnityEngine;


[Serializable]
public class formation_config
{
	public int id;

    public int level = 1;

    public string name = "[name]";
    public string pic = string.Empty;
}
