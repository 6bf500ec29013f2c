/*
 * Serializable description of a level scaler: its kind, the stat it scales and, through the
 * inherited parameter list, numbers such as the ratio or exponent that the run-time scaler reads
 * from slot 0. CreateLevelScalerAsset builds the matching asset subclass for a kind, and CopyFrom
 * takes over another asset's settings.
 */
using System;

namespace GameSystem
{
    [Serializable]
    public class StatLevelScalerAsset : ValueListAssets
    {
        [UnityEngine.SerializeField]
        private StatLevelScalerType _levelScalerType;
        [UnityEngine.SerializeField]
        private ActorStatType _statType;

        public StatLevelScalerType LevelScalerType
        {
            get { return _levelScalerType; }
            set { _levelScalerType = value; }
        }

        public ActorStatType StatType
        {
            get { return _statType; }
            set { _statType = value; }
        }

        public static StatLevelScalerAsset CreateLevelScalerAsset(StatLevelScalerType type)
        {
            StatLevelScalerAsset asset = null;
            switch (type)
            {
                case StatLevelScalerType.Database:
                    asset = new SLSDatabaseAsset();
                    break;
                case StatLevelScalerType.Multiple:
                    asset = new SLSMultipleAsset();
                    break;
                // None yields no asset, so the method returns null, as it does for an unknown
                // kind.
                case StatLevelScalerType.None:
                    break;
                case StatLevelScalerType.Power:
                    asset = new SLSPowerAsset();
                    break;
                default:
                    break;
            }

            if (asset != null)
            {
                asset.LevelScalerType = type;
            }
            return asset;
        }

        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);

            // The two scaler fields are copied only when the source is also a
            // StatLevelScalerAsset; otherwise only the base copy applies.
            var levelScalerAsset = asset as StatLevelScalerAsset;
            if (levelScalerAsset != null)
            {
                this.LevelScalerType = levelScalerAsset.LevelScalerType;
                this.StatType = levelScalerAsset.StatType;
            }
        }
    }
}
