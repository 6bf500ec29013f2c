/*
 * Configures one equipment slot: the actor stat it improves and two serialized level ratios with
 * editor defaults.
 */
namespace GameSystem.ItemSystem
{
    [System.Serializable]
    public class EquipmentSlotAsset : BaseDatabaseAsset
    {
        [UnityEngine.SerializeField]
        private ActorStatType _statType;

        [UnityEngine.SerializeField]
        private float _lvlMaxRatio = 1.66667f;

        /// <summary>
        /// The float suffix makes this float division, giving 0.185. Plain 185 / 1000 would be
        /// integer division and give 0.
        /// </summary>
        [UnityEngine.SerializeField]
        private float _lvlRatio = 185 / 1000f;

        public ActorStatType StatType
        {
            get
            {
                return _statType;
            }
            set
            {
                _statType = value;
            }
        }

        public float LevelMaxRatio
        {
            get
            {
                return _lvlMaxRatio;
            }
            set
            {
                _lvlMaxRatio = value;
            }
        }

        public float LevelRatio
        {
            get
            {
                return _lvlRatio;
            }
            set
            {
                _lvlRatio = value;
            }
        }
    }
}
