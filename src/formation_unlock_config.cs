/*
 * Serializable formation unlock row; formation, index, equip_level and equip_num all start at 1.
 */
using System;
using UnityEngine;


[Serializable]
public class formation_unlock_config
{
	public int id;
	public int formation = 1;
	public int index = 1;
	public string pic = string.Empty;
	public int equip_level = 1;
	public int equip_num = 1;
	public string attrib = string.Empty;
}
