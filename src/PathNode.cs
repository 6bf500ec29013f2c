/*
 * Holds one grid cell's walkability flag and its world-space centre.
 */
using UnityEngine;

public class PathNode {
    public bool walkable;
    public Vector3 worldPosition;
    public PathNode(bool _walkable, Vector3 _worldPos)
    {
        walkable = _walkable;
        worldPosition = _worldPos;
    }
}
