using UnityEngine;

namespace GameSystem
{
    public static class TransformExtension
    {
        /// <summary>
        /// Puts the object and everything under it on the layer.
        /// </summary>
        public static void SetLayer(this Transform trans, int layer)
        {
            trans.gameObject.layer = layer;
            for (int i = 0; i < trans.childCount; i++)
            {
                trans.GetChild(i).SetLayer(layer);
            }
        }
    }
}
