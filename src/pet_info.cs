/*
 * Serializable pet record. character_id, rare, race, level and star start at 1, and name starts as
 * a bracketed placeholder. attribute starts empty, and every other int starts at 0, including the
 * numbered adventure_attrib and adventure_skill fields.
 */
using System;

[Serializable]
public class pet_info
{
	public int id;
	public int character_id = 1;
	public int pet_id;
	public int rare = 1;
	public int race = 1;
	public int awaken;
	public int exp;
	public int level = 1;
	public int status;
	public int slot;
	public int adventure;
	public int adventure_attrib_1;
	public int adventure_attrib_2;
	public int adventure_attrib_3;
	public int adventure_skill_1;
	public int adventure_skill_2;
	public int friend_id;
	public string attribute = string.Empty;
	public int gold_effect_rate;
	public string name = "[pet_name]";
	public int star = 1;

	public pet_info(){
	}
}
