/*
 * Declares GameModeDevilSpace, a GameModeBase subclass adding no members.
 */
namespace GameSystem
{
    using UnityEngine;

    public class GameModeDevilSpace : GameModeBase
    {
    }
}
