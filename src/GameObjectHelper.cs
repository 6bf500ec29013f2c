using UnityEngine;

public static class GameObjectHelper
{
    /// <summary>
    /// Depth-first search of root and everything under it for a transform of that name (a bone,
    /// a mount point); null when there is none.
    /// </summary>
    public static Transform FindChildByName(Transform root, string name)
    {
        if (root == null)
        {
            return null;
        }
        if (root.name == name)
        {
            return root;
        }
        for (int i = 0; i < root.childCount; i++)
        {
            Transform found = FindChildByName(root.GetChild(i), name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
