/*
 * Serializable level-scaler asset subtype that adds no fields of its own.
 */
using System;

namespace GameSystem
{
    [Serializable]
    public class SLSDatabaseAsset : StatLevelScalerAsset
    {
        public SLSDatabaseAsset() { }
    }
}
