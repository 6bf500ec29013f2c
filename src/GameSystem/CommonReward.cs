/*
 * Holds one reward entry as a plain data record: a RewardType, an id, an amount and a separate VIP
 * amount, each exposed through a get/set property with no checks.
 */
namespace GameSystem
{
    using System;

    public class CommonReward
    {
        private RewardType _rewardType;
        private int _rewardId;
        private int _value;
        private int _VIPValue;

        public RewardType Type
        {
            get { return this._rewardType; }
            set { this._rewardType = value; }
        }

        public int RewardId
        {
            get { return this._rewardId; }
            set { this._rewardId = value; }
        }

        public int Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        /// <summary>
        /// Stored apart from Value; nothing here derives one from the other.
        /// </summary>
        public int VIPValue
        {
            get
            {
                return this._VIPValue;
            }
            set
            {
                this._VIPValue = value;
            }
        }


    }
}
