/*
 * Serializable level-scaler asset subtype; all its data lives in StatLevelScalerAsset.
 */
using System;

namespace GameSystem
{
    [Serializable]
    public class SLSPowerAsset : StatLevelScalerAsset
    {
        public SLSPowerAsset() { }
    }
}
