/*
 * Keeps the scene's MonsterSpawner list behind a lazily created singleton and chooses spawners for
 * new monsters. Spawners register themselves, and an empty list is refilled by searching the
 * scene. GetRandomNearbySpawner skips the nearest spawners and prefers the least-used of the next
 * few. It increments the chosen one's SpawnedCount, so repeated calls rotate among them.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using GameSystem;

public class MonsterSpawnerManager
{
    private static MonsterSpawnerManager _instance;
    List<MonsterSpawner> _monsterSpawners;

    public static MonsterSpawnerManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MonsterSpawnerManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Returns the current instance without creating one, so it is null before first use and after
    /// Release.
    /// </summary>
    public static MonsterSpawnerManager instance
    {
        get { return _instance; }
    }

	public List<MonsterSpawner> MonsterSpawners
    {
        get
        {
            if (_monsterSpawners == null)
            {
                _monsterSpawners = new List<MonsterSpawner>();
            }
            return _monsterSpawners;
        }
        private set { _monsterSpawners = value; }
    }

    public void AddMonsterSpawner(MonsterSpawner spawner)
    {
        // Duplicates are ignored, so scene searches and Start registration can overlap.
        if (!MonsterSpawners.Contains(spawner))
            MonsterSpawners.Add(spawner);
    }

    public void RemoveMonsterSpawner(MonsterSpawner spawner)
    {
        if (_monsterSpawners != null)
        {
            _monsterSpawners.Remove(spawner);
        }
    }

    public MonsterSpawner GetRandomNearbySpawner(Vector3 position, int pickCount)
    {
        // An empty list triggers one scene search; if the list is still empty, the result is null.
        if (MonsterSpawners.Count == 0)
        {
            SearchSpawners();
        }
        if (MonsterSpawners.Count == 0)
        {
            return null;
        }
        if (MonsterSpawners.Count > 1) //大于一才会按距离升序排序，sort[0] 是距离最近，尾部是距离最远的
        {
            // With 5 spawners and pickCount 2, sorted indexes 2 and 3 are the candidates. With 2
            // spawners, skipCount drops to 1, so the farther spawner is used.
            var skipCount = 2; // skip nearby pos
            var sort = MonsterSpawners.OrderBy(x => Vector3.Distance(position, x.gameObject.transform.position)).ToList(); //OrderBy 默认为 ascending order
            if (skipCount > MonsterSpawners.Count - 1)
            {
                skipCount = MonsterSpawners.Count - 1;
            }
            // If the window would run past the end, only one candidate is taken. For example, 3
            // spawners with pickCount 2 give skip 2 and just the farthest spawner.
            if (skipCount + pickCount > MonsterSpawners.Count)
            {
                pickCount = 1;
            }
            var subSort = sort.GetRange(skipCount, pickCount); //跳过最近的几个后取出候补区域
            subSort = subSort.OrderBy(x => x.SpawnedCount).ToList();//将候补区域按生成次数升序
            List<MonsterSpawner> list = new List<MonsterSpawner>(); 
            if (subSort.Count > 1)
            {
                var minCount = subSort[0].SpawnedCount; //升序第一个，就是最小的count
                //选出数量最小的
                //count > min 的套会永远也得不到生成的机会
                foreach (var i in subSort)
                {
                    if (i.SpawnedCount == minCount)
                    {
                        list.Add(i);
                    }
                }
            }
            else if (subSort.Count == 1)
            {
                list.Add(subSort[0]);
            }

            var index = Random.Range(0, list.Count); //在数量最小的池子里,随机一个
            if (index >= list.Count && list.Count > 0)
            {
                index = list.Count - 1;
            }
            if (index >= 0)
            {
                var spawner = list[index];
                // The pick's count rises by one, so with counts 0 and 0 the other candidate
                // becomes the only choice next time.
                spawner.SpawnedCount = spawner.SpawnedCount + 1;

                return spawner;
            }

        }
        // A lone spawner is returned as is, without incrementing its SpawnedCount.
        return MonsterSpawners[0];
    }

    public void SearchSpawners()
    {
        var arr = GameObject.FindObjectsOfType<MonsterSpawner>();
        for (int i = 0; i < arr.Length; ++i)
        {
            AddMonsterSpawner(arr[i]);
        }
    }

    public void Reset()
    {
        // Rebuilds the list from the scene before zeroing each spawner's count.
        MonsterSpawners.Clear();
        SearchSpawners();
        foreach (var spawner in MonsterSpawners)
        {
            spawner.Reset();
        }
    }

    public void StopSpawnning()
    {
        foreach(var spawner in MonsterSpawners)
        {
            spawner.StopSpawnning();
        }
        StageManager.Instance.StopSpawning();
    }

    public void Release()
    {
        MonsterSpawners.Clear();
        _monsterSpawners = null;
        // Dropping the singleton makes the next Instance access build an empty manager.
        _instance = null;
    }

    public MonsterSpawner GetSpawner(int id)
    {
        // Id 0 never matches; for any other id, the first spawner with that Id is returned.
        if (id == 0)
        {
            return null;
        }
        for (int i = 0; i < MonsterSpawners.Count;++i)
        {
            if (MonsterSpawners[i].Id == id)
            {
                return MonsterSpawners[i];
            }
        }
        return null;
    }
}
