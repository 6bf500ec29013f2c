/*
 * Holds one pending console command: its CommandAttribute and argument strings.
 */
using UnityEngine;

namespace CUDLR
{
    internal struct QueuedCommand
    {
        public CommandAttribute command;
        public string[] args;
    }

}
