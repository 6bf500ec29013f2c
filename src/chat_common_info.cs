/*
 * Serializable chat record holding an id, a target id and two strings that start empty.
 */
using System;
using UnityEngine;


[Serializable]
public class chat_common_info
{
    public int id;
    public int target_id;
    public string type = string.Empty;
    public string target_desc = string.Empty;
}
