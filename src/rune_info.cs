/*
 * Serializable rune record whose three ints all start at 1.
 */
using System;

[Serializable]
public class rune_info
{
	public int id = 1;
	public int character_id = 1;
	public int rune_id = 1;

	public rune_info(){
	}
}
