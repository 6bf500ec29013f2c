/*
 * Groups friends into collections keyed by FriendType and wires two server notifications, the
 * friend list and the battle-help list, to handlers on FriendManager. Collections are created on
 * demand as plain FriendCollection instances. GameFriends, SpreadFriends and BlockFriends derive
 * from FriendCollection; of these, only GameFriends overrides UpdateByStorage. FriendCollection
 * keeps a lazily created list that AddFriend and RemoveFriend edit directly.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using WelriLix.Util.Notify;

namespace GameSystem
{
    public class FriendManager : IServerNotifyHandler
    {
        public FriendManager ()
        {
        }

        #region Server.Communication

        /// <summary>
        /// Both listeners are removed in UnRegisterServerEvents by passing the same handler
        /// references.
        /// </summary>
        public void RegisterServerEvents()
        {
            NotifyMgr.AddListener("Storage_my_friends_info_arr", this.OnFriendListUpdate);
            NotifyMgr.AddListener("Storage_my_friends_help_info_arr", this.OnBattleFriendListUpdate);
        }

        public void UnRegisterServerEvents()
        {
            NotifyMgr.RemoveListener("Storage_my_friends_info_arr", this.OnFriendListUpdate);
            NotifyMgr.RemoveListener("Storage_my_friends_help_info_arr", this.OnBattleFriendListUpdate);
        }

        void OnFriendListUpdate()
        {
        }

        void OnBattleFriendListUpdate()
        {
        }
        #endregion

        /// <summary>
        /// Returns the manager held by PlayerManager.Instance rather than this object.
        /// </summary>
        public FriendManager Instance
        {
            get
            {
                return PlayerManager.Instance.FriendMgr;
            }
        }

        private Dictionary<FriendType, FriendCollection> _friends;

        public Dictionary<FriendType, FriendCollection> Friends
        {
            get
            {
                if (this._friends == null)
                {
                    this._friends = new Dictionary<FriendType, FriendCollection>();
                }
                return this._friends;
            }
        }

        /// <summary>
        /// FriendType.None yields null. Any other type gets a plain FriendCollection on first
        /// request, and later calls return that same object.
        /// </summary>
        public FriendCollection GetFriends(FriendType type)
        {
            if (type == FriendType.None)
            {
                return null;
            }
            if (!this.Friends.ContainsKey(type))
            {
                this.Friends.Add(type, new FriendCollection());
            }
            return this.Friends[type];
        }

        /// <summary>
        /// The 'as' cast returns null rather than throwing when the stored collection is not a T.
        /// </summary>
        public FriendCollection GetFriends<T>(FriendType type) where T : FriendCollection
        {
            return this.GetFriends(type) as T;
        }

        public void UpdateByStorage()
        {
        }
    }

    public class Friend
    {
        public Friend()
        {
        }
    }

    /// <summary>
    /// Holds the friends of one type in a list that is created on first access, so Friends is never
    /// null.
    /// </summary>
    public class FriendCollection
    {
        private FriendType _friendType;

        public FriendType Type
        {
            get
            {
                return this._friendType;
            }
            set
            {
                this._friendType = value;
            }
        }

        private List<Friend> _friendList;

        public List<Friend> Friends
        {
            get
            {
                if (this._friendList == null)
                {
                    this._friendList = new List<Friend>();
                }
                return this._friendList;
            }
        }
        public void AddFriend(Friend friend)
        {
            this.Friends.Add(friend);
        }

        /// <summary>
        /// List.Remove drops only the first equal entry and does nothing if the friend is absent.
        /// </summary>
        public void RemoveFriend(Friend friend)
        {
            this.Friends.Remove(friend);
        }

        /// <summary>
        /// The base version does nothing; GameFriends overrides it.
        /// </summary>
        public virtual void UpdateByStorage()
        {
        }
    }

    public class GameFriends : FriendCollection
    {
        public GameFriends()
        {
        }

        public override void UpdateByStorage()
        {
            foreach (friends_info _friend_info in DataStorage.Instance.my_friends_info_arr)
            {

            }
        }
    }

    public class SpreadFriends : FriendCollection
    {
        public SpreadFriends()
        {
        }
    }

    public class BlockFriends : FriendCollection
    {
        public BlockFriends()
        {
        }
    }
}
