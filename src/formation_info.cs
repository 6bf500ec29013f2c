/*
 * Serializable formation record whose five ints all start at 0.
 */
using System;

[Serializable]
public class formation_info
{
	public int id;
	public int character_id;
	public int formation_id;
	public int unlock_progress;
	public int is_double;

	public formation_info(){
	}
}
