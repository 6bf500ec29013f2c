/*
 * Reparents a shadow object under a named bone found from its parent. Each LateUpdate then pins it
 * to the bone's horizontal position at height positionY with no rotation.
 */
using UnityEngine;
using GameSystem;

public class ShadowOnGround : MonoBehaviour
{
    public float positionY = 0.05f;

    public string rootName = "Bip001";

    void Start()
    {
        Transform rootPoint = transform;

        if(transform.parent != null)
            rootPoint = transform.parent;

        rootPoint = GameObjectHelper.FindChildByName(rootPoint, rootName);

        if (rootPoint != null)
        {
            transform.SetParent(rootPoint);
        }
    }

    void LateUpdate()
    {
        // Zeroing the local position first picks up the bone's world position before y is
        // overwritten.
        transform.localPosition = Vector3.zero;

        Vector3 thisPos = transform.position;
        thisPos.y = positionY;

        transform.rotation = Quaternion.identity;
        transform.position = thisPos; 
    }
}
