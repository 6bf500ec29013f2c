/*
 * Serializable StatLevelScalerAsset subtype with no members beyond its constructor.
 */
using System;

namespace GameSystem
{
    [Serializable]
    public class SLSMultipleAsset : StatLevelScalerAsset
    {
        public SLSMultipleAsset() { }
    }
}
