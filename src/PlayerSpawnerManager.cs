/*
 * Keeps a lazily created, shared list of player spawners and spawns the player at one picked at
 * random. Spawners add themselves on Start; if the list is empty when one is requested, the scene
 * is searched for every PlayerSpawner before returning null. Release empties and drops the list,
 * which is recreated on next access.
 */
using UnityEngine;
using System.Collections.Generic;
using GameSystem;

public class PlayerSpawnerManager
{
	
	private static PlayerSpawnerManager _instance;
	public static PlayerSpawnerManager Instance
	{
		get
		{
			if (_instance == null)
				_instance = new PlayerSpawnerManager();

			return _instance;
		}
	}
	/// <summary>
	/// Returns the current instance without creating one, so it can be null.
	/// </summary>
	public static PlayerSpawnerManager instance
	{
		get
		{
			return _instance;
		}
	}
	List<PlayerSpawner> _playerSpawners;
	public List<PlayerSpawner> PlayerSpawners
	{
		get
		{
			if (_playerSpawners == null)
				_playerSpawners = new List<PlayerSpawner>();
			return _playerSpawners;
		}
		private set
		{
			_playerSpawners = value;
		}
	}

	public void AddPlayerSpawner(PlayerSpawner spawner)
	{
		// Duplicates are ignored, so a spawner that registered itself and is found again by
		// SearchSpawners stays listed once.
		if (!PlayerSpawners.Contains(spawner))
			PlayerSpawners.Add(spawner);
	}
	public void RemovePlayerSpawner(PlayerSpawner spawner)
	{
		if (_playerSpawners != null)
			_playerSpawners.Remove(spawner);
	}

	public PlayerSpawner GetRandomSpawner()
	{
		if (PlayerSpawners.Count == 0)
		{
			SearchSpawners();
		}
		if (PlayerSpawners.Count == 0)
			return null;
		// The integer Random.Range excludes the upper bound, so with 3 spawners the index is 0, 1
		// or 2.
		int index = Random.Range(0, PlayerSpawners.Count);
		if (index < 0)
		{
			Debug.LogError("No player spawner set!");
			return null;
		}
		return PlayerSpawners[index];

	}

	public Actor RandomSpawnPlayer()
	{
		PlayerSpawner spawner = GetRandomSpawner();
		if (spawner != null)
			return spawner.SpawnPlayer();
		return null;
	}

	public void SearchSpawners()
	{
		GameDebug.BeginSample("SearchSpawners");
		PlayerSpawner[] spa = Object.FindObjectsOfType<PlayerSpawner>();
		for (int i = 0; i < spa.Length; ++i)
		{
			AddPlayerSpawner(spa[i]);
		}
		GameDebug.EndSample();
	}

    public void SpawnPlayer(Player playerChara,bool random ,int spawnId )
    {
       

    }

	public void Release()
	{
		PlayerSpawners.Clear();
		_playerSpawners = null;
	}

}
