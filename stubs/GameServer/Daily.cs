// Stand-in for the game's server: what the daily requests (sign-in, tasks, rankings, story rewards) change in a character's records.
using System.Collections.Generic;

namespace GameServer
{
    partial class Store
    {
        /// <summary>Applies the request to the character's records; the reason it is refused, or null. Other protocols change nothing here.</summary>
        public string Daily(Character ch, string protocol, Dictionary<string, string> f)
        {
            return null;
        }
    }
}
