/*
 * Plain holder for an account's uid, name, token and avatar item. AccountManager.CreatePlayer
 * passes it through to PlayerSlot.CreatePlayer when a character is made, and its setters store
 * values without checks.
 */
using UnityEngine;
using GameSystem;
using GameSystem.ItemSystem;


    public class PlayerAccount
    {
        int _uid;
        public int UID
        {
            get
            {
                return _uid;
            }
            set
            {
                _uid = value;
            }
        }

        string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        string _token;
        public string AccountToken
        {
            get
            {
                return _token;
            }
            set
            {
                _token = value;
            }
        }

        AvatarItem _avatar;
        public AvatarItem Avatar
        {
            get
            {
                return _avatar;
            }
            set
            {
                _avatar = value;
            }
        }
    }
