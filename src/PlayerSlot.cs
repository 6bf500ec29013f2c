/*
 * Holds one character's PlayerManager for an account slot and releases that manager when it is
 * replaced.
 */
using UnityEngine;
using GameSystem;

    public class PlayerSlot
    {
        private PlayerManager _playerInfo;
        public PlayerManager PlayerInfo
        {
            get
            {
                return _playerInfo;
            }
            set
            {
                // Assigning a different manager, or null, releases the previous one first;
                // reassigning the same instance does nothing.
                if(_playerInfo!=value)
                {
                    if(_playerInfo!=null)
                    {
                        _playerInfo.Release();
                    }
                    _playerInfo = value;
                }
            }
        }

        public PlayerManager CreatePlayer(CharacterClassType classType, PlayerAccount account)
        {
            // Creating goes through the setter, so any manager the slot held is released before
            // the new one is built.
            PlayerInfo=new PlayerManager();
            PlayerInfo.Create(classType,account);

            return PlayerInfo;
        }
    }
