/*
 * Serializable tip row of integer links and flags; condition starts as the string "0", and the
 * other strings start empty.
 */
using System;
using UnityEngine;


[Serializable]
public class tips_config
{
    public int id;
    public int number;
    public int parent;
    public int ui_panel;
    public int ui_panel_arg;
    public int on_list;
    public int tips_type;
    public int server;
    public int save;
    public string description = string.Empty;
    public string icon = string.Empty;
    public string ui_panel_desc = string.Empty;
    public string condition = "0";
}
