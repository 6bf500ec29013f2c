/*
 * Serializable sound row; module and arg start at 1, and the audio string starts empty.
 */
using System;
using UnityEngine;


[Serializable]
public class sound_config
{
    public int id;
    public int module = 1;
    public int arg = 1;
    public string name = string.Empty;
    public string description = string.Empty;
    public string audio = string.Empty;
}
