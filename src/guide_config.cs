/*
 * Serializable guide step row. Positions and sizes are stored as strings, and index,
 * content_confirm and complete start at 1.
 */
using System;
using UnityEngine;


[Serializable]
public class guide_config
{
    public int id;
    public int group;
    public int pre_guide;
    public int index = 1;
    public string condition = string.Empty;
    public string panel_limit = string.Empty;
    public string panel_type = string.Empty;
    public string panel_button = string.Empty;
    public int hand_positon = 1;
    public string hollow_position = string.Empty;
    public string hollow_size = string.Empty;
    public string content = string.Empty;
    public string content_style = string.Empty;
    public string content_position = string.Empty;
    public int content_confirm = 1;
    public string trigger_event = string.Empty;
    /// <summary>
    /// Stored as the string "5", not as a number, so readers have to parse it.
    /// </summary>
    public string skip_time = "5";
    public int complete = 1;
    public string frame_style = string.Empty;
}
