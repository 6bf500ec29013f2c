/*
 * Serializable chat message record. message_type starts as "text", timestamp is kept as a string,
 * and the other strings start empty rather than null.
 */
using System;
using UnityEngine;


[Serializable]
public class chat_message_info
{
    public int id;
    public int sender_id;
	public int sender_connection;
    public int recevier_id;
    public int recevier_group_id;
    public string type = string.Empty;
    public string sender_avatar = string.Empty;
    public string sender_name = string.Empty;
	public string sender_extra = string.Empty;
    public string message_type = "text";
    public string content = string.Empty;
    public string timestamp = string.Empty;
}
