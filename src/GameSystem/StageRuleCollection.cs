/*
 * Declares StageRuleCollection, a class with no members at all.
 */
using UnityEngine;
namespace GameSystem
{
    public class StageRuleCollection
    {
    }


}
