/*
 * Serializable battle-power entry; icon starts as the literal text "[icon]".
 */
using System;
using UnityEngine;


[Serializable]
public class battlepower_up_config
{
	public int id;
	public int ui_panel;
	public int ui_panel_arg;
	public int has_new_flag;
	public int catelog = 1;
	public int type = 1;
	public string icon = "[icon]";
}
