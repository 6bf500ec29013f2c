// Stand-in for the game's server: what the mail, gift code, market and cash shop requests change in a character's records.
using System.Collections.Generic;

namespace GameServer
{
    partial class Store
    {
        /// <summary>Applies the request to the character's records; the reason it is refused, or null. Other protocols change nothing here.</summary>
        public string Shop(Character ch, string protocol, Dictionary<string, string> f)
        {
            return null;
        }
    }
}
