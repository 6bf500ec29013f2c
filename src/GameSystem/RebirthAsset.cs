/*
 * Database asset type for rebirth entries, adding nothing to BaseDatabaseAsset.
 */
using UnityEngine;

namespace GameSystem
{
    public class RebirthAsset : BaseDatabaseAsset
    {
    }
}
