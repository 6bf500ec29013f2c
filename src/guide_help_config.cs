/*
 * Serializable help entry keyed by a ui_panel number; its text, style, position and trigger
 * strings start empty.
 */
using System;
using UnityEngine;


[Serializable]
public class guide_help_config
{
    public int id;
    public int group;
    public int ui_panel;
    public string content = string.Empty;
    public string content_style = string.Empty;
    public string content_position = string.Empty;
    public string trigger_event = string.Empty;
}
