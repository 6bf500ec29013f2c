/*
 * Serializable chat room record whose visible flag starts at 1.
 */
using System;
using UnityEngine;


[Serializable]
public class chat_room_info
{
    public int id;
    public int num;
    public string gateway_address = string.Empty;
    public int visible = 1;
}
