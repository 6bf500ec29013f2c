/*
 * Keeps the signed-in account's credentials, its character slots and the selected character in one
 * shared instance that is created on first use. Server notifications drive it once
 * RegisterServerEvents has run. An account-info update stores the name, id and token. A
 * character-info update rebuilds PlayerSlots from DataStorage, keeping only records whose
 * account_id matches AccountId, so the account update must arrive first for that filter to match.
 * Callers then create, delete and select characters by UID against the same slot list, and
 * UnRegisterServerEvents detaches the listeners and clears the selection.
 */
using UnityEngine;
using System.Collections.Generic;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Util.Notify;
using Utility.JobSystem;

public class AccountManager : IServerNotifyHandler
{
    /// <summary>
    /// Created on first access to Instance and never replaced afterwards.
    /// </summary>
    static AccountManager _instance;
    public static AccountManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AccountManager();
            }
            return _instance;
        }
    }

    string _accountName;
    public string AccountName
    {
        get
        {
            return _accountName;
        }
        set
        {
            _accountName = value;
        }
    }

    string _password;
    public string Password
    {
        get
        {
            return _password;
        }
        set
        {
            _password = value;
        }
    }

    string _token;
    public string ServerToken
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

    int _accountId;
    public int AccountId
    {
        get
        {
            return _accountId;
        }
        set
        {
            if (_accountId != value)
            {
                _accountId = value;
            }
        }
    }

    /// <summary>
    /// Starts at 0, so CreatePlayer refuses every request until this is set.
    /// </summary>
    int _playerMax;
    public int PlayerMax
    {
        get
        {
            return _playerMax;
        }
        set
        {
            _playerMax = value;
        }
    }

    PlayerSlot _currentPlayer;
    public PlayerSlot CurrentPlayer
    {
        get
        {
            return _currentPlayer;
        }
        set
        {
            _currentPlayer = value;
        }
    }

    List<PlayerSlot> _playerSlots;
    public List<PlayerSlot> PlayerSlots
    {
        get
        {
            if (_playerSlots == null)
            {
                _playerSlots = new List<PlayerSlot>();
            }
            return _playerSlots;
        }
    }

    /// <summary>
    /// Template players for the three starting characters, filled by Init and kept apart from
    /// PlayerSlots.
    /// </summary>
    List<GameSystem.Player> _newPlayers;
    public List<GameSystem.Player> NewPlayers
    {
        get
        {
            if(_newPlayers==null)
            {
                _newPlayers=new List<global::GameSystem.Player>();
            }

            return _newPlayers;
        }
    }

    public void Init()
    {
        // A list that already holds three means Init has run. With any other count, three more
        // templates are appended, so a list of 1 grows to 4.
        if (NewPlayers.Count==3)
        {
            return;
        }
        // Character database ids 1 to 3 are read in order, one template each.
        for (int i = 1; i <=3 ; i++) 
        {
            CharacterAsset asset=CharacterDatabase.Instance.GetById(i);
            Player p = new Player(asset);
            NewPlayers.Add(p);
        }
    }
    #region data  set

    public void AddSlot()
    {
        PlayerSlots.Add(new PlayerSlot());
    }

    /// <summary>
    /// Linear search by PlayerUID that returns the first match, or null when no slot matches. Every
    /// slot it reaches must already hold a PlayerInfo, or the lookup throws.
    /// </summary>
    public PlayerManager GetPlayer(int uid)
    {
        foreach (PlayerSlot elememt in PlayerSlots)
        {
            if (elememt.PlayerInfo.player.PlayerUID == uid)
            {
                return elememt.PlayerInfo;
            }
        }
        return null;
    }

    public PlayerManager CreatePlayer(CharacterClassType classType, PlayerAccount account)
    {
        // With PlayerMax 3 and three slots, the request returns null and no slot is added.
        if (PlayerSlots.Count>=PlayerMax)
        {
            return null;
        }

        PlayerSlot slot = new PlayerSlot();
        slot.CreatePlayer(classType,account);

        PlayerSlots.Add(slot);

        return slot.PlayerInfo;
    }

    public void DeletePlayer(int uid)
    {
        foreach (PlayerSlot elememt in PlayerSlots)
        {
            if (elememt.PlayerInfo.player.PlayerUID == uid)
            {
                // Returning right after Remove keeps the foreach from advancing over the changed
                // list, which would throw.
                PlayerSlots.Remove(elememt);
                return;
            }
        }
    }

    public void SelectPlayer(int uid)
    {
        foreach (PlayerSlot elememt in PlayerSlots)
        {
            if (elememt.PlayerInfo.player.PlayerUID == uid)
            {
                // An unknown uid leaves CurrentPlayer as it was.
                CurrentPlayer = elememt;

                return;
            }
        }
    }
    #endregion

    #region register

    /// <summary>
    /// Lets UnRegisterServerEvents remove listeners only after a registration has happened.
    /// </summary>
    bool Registed = false;
    public void RegisterServerEvents()
    {
        Registed = true;
        NotifyMgr.AddListener("Storage_dict_character_info",OnPlayerInfoUpdateCallback);
        NotifyMgr.AddListener("Storage_my_account_info", OnAccountInfoUpdateCallback);
    }

    public void UnRegisterServerEvents()
    {
        if (Registed)
        {
            NotifyMgr.RemoveListener("Storage_dict_character_info", OnPlayerInfoUpdateCallback);
            NotifyMgr.RemoveListener("Storage_my_account_info", OnAccountInfoUpdateCallback);
        }
        Registed = false;
        // The selection is cleared even when nothing was registered.
        CurrentPlayer = null;
    }

    private void OnPlayerInfoUpdateCallback()
    {
        int i = 0;

        // Clearing first means each matching record gets a new slot appended at index i, in
        // DataStorage enumeration order.
        PlayerSlots.Clear();

        foreach (var item in DataStorage.Instance.dict_character_info.Values)
        {
            if (item.account_id != AccountId)
            {
                continue;
            }
            if (i >= PlayerSlots.Count)
            {
                AddSlot();
            }
            // A slot with no manager, or one whose class differs from the record's career, gets a
            // new PlayerManager built from storage. The PlayerSlot setter releases the manager it
            // replaces.
            if (PlayerSlots[i].PlayerInfo==null || (int)PlayerSlots[i].PlayerInfo.player.ClassType != item.career)
            {
                PlayerManager pm = new PlayerManager();
                pm.CreateByStorage(item);
                PlayerSlots[i].PlayerInfo = pm;

            }
            else
            {
                // Otherwise the existing manager is refreshed in place.
                PlayerSlots[i].PlayerInfo.UpdateStoragePlayerInfo(item);
            }
            i++;
        }
    }

    private void OnAccountInfoUpdateCallback()
    {
        // The AccountId set here is the filter that OnPlayerInfoUpdateCallback applies.
        account_info info = DataStorage.Instance.my_account_info;
        AccountName = info.account;
        AccountId = info.id;
        ServerToken = info.account_token;

        //同步服务器时间
        TimeManager.SyncServerTime(info.last_online);
    }
    #endregion

    #region UI

    public void RegisterUIEvents()
    {

    }

    public void UnRegisterUIEvents()
    {
       
    }

    #endregion
}
