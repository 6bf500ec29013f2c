/*
 * A lazily created singleton that picks a walkable spot near a position by random sampling against
 * the NavMesh and nearby characters.
 */
using System.Collections.Generic;
using GameSystem;
using UnityEngine;
using UnityEngine.AI;

public class MapManager
{
    #region Singleton Class MapManager

    private static MapManager _instance;

    /// <summary>
    /// 获得 MapManager 的单例.
    /// </summary>
    public static MapManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new MapManager();
            }
            return _instance;
        }
    }
    #endregion

    /// <summary>
    /// 返回自己周围的可行走位置
    /// </summary>
    /// <param name="oriPos"></param>
    public Vector3 GetRandomPositionAround(Vector3 oriPos, float radius)
    {
        var pos = Vector3.zero;
        // Makes up to 30 tries. If all of them fail, the last tried point is returned, which may
        // be off the NavMesh or occupied.
        for (int i = 0; i < 30; i++)
        {
            float randomRadius = Random.Range(0, radius);
            Vector3 randomPos = new Vector3(0, 0, 0);

            // The 2D offset first lands in x and y, then is moved to x and z, so the point stays
            // at oriPos's height.
            randomPos = Random.insideUnitCircle * randomRadius;
            randomPos = new Vector3(randomPos.x, 0, randomPos.y);
            randomPos.y = 0;
            pos = oriPos + randomPos;

            NavMeshHit hit;
            if (!NavMesh.SamplePosition(pos, out hit, radius, NavMesh.AllAreas))
            {
                continue;
            }
            pos = hit.position;
            // A sampled point is rejected if any character lies within radius of it.
            List<Character> chars = ActorManager.Instance.CheckSphereCharacter(null, pos, radius);
            if (chars.Count > 0)
            {
                continue;
            }
            break;
        }
        return pos;
    }
}
