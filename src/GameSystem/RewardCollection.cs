/*
 * Holds a description and a lazily created list of CommonReward entries, with helpers to append,
 * clear and fetch rewards by index.
 */
using System.Collections.Generic;

namespace GameSystem
{
    using System;

    public class RewardCollection
    {
        private string _description;
        private List<CommonReward> _rewards;

        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        public List<CommonReward> Rewards
        {
            get
            {
                if (this._rewards == null)
                {
                    this._rewards = new List<CommonReward>();
                }
                return this._rewards;
            }
        }

        public void AddReward(int id, int num)
        {
            // Only RewardId and Value are filled in; Type and VIPValue keep their defaults
            // (default RewardType and 0). Repeated ids are added as separate entries.
            CommonReward reward = new CommonReward();
            reward.RewardId = id;
            reward.Value = num;
            this.Rewards.Add(reward);
        }

        public void Clear()
        {
            this.Rewards.Clear();
        }


        public CommonReward GetReward(int idx)
        {
            // Out-of-range indices return null instead of throwing.
            if (idx < 0 || idx >= this.Rewards.Count)
            {
                return null;
            }
            return this.Rewards[idx];
        }

    }
}
