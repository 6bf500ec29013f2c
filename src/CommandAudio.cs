/*
 * Declares a GameCommand subclass with no commands of its own.
 */
using UnityEngine;

public class CommandAudio : GameCommand {
 
}
