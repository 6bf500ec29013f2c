/*
 * Holds console commands for quests, though the class declares no members.
 */
using CUDLR;
using GameSystem;

public class CommandQuest : GameCommand
{
}
