/*
 * Serializable log entry with integer cost and award; character_name starts as "[name]".
 */
using System;
using UnityEngine;


[Serializable]
public class luckcat_log_info
{
    public int id;
    public int character_id;
    public int task_id;
    public int cost;
    public int award;
    public string character_name = "[name]";
    public string event_time = string.Empty;
}
