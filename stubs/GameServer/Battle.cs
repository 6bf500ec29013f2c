// Stand-in for the game's server: what the battle requests (stages, sweeps, arena, sky tower) change in a character's records.
using System.Collections.Generic;

namespace GameServer
{
    partial class Store
    {
        /// <summary>Applies the request to the character's records; the reason it is refused, or null. Other protocols change nothing here.</summary>
        public string Battle(Character ch, string protocol, Dictionary<string, string> f)
        {
            return null;
        }
    }
}
