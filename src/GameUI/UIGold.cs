/*
 * Plays a gold particle effect where it spawns. For the last half second of a one-second life, it
 * flies the effect toward the top-right corner of the camera view at its original depth, then
 * returns it to the pool.
 */
using UnityEngine;

namespace GameUI
{
    /// <summary>
    /// UI额外的金币
    /// </summary>
    public class UIGold : MonoBehaviour
    {
        private float distance_to_camera;
        public float time = 2f;
        private Transform tx;

        void Start()
        {
            // Start always resets the timer to one second, replacing the serialized value.
            time = 1f;
            // The screen-space z is the point's depth along the camera's forward axis, which
            // GetCorners uses as the plane distance.
            distance_to_camera = Camera.main.WorldToScreenPoint(transform.position).z;
            {
                ParticleSystem ps = this.GetComponent<ParticleSystem>();
                ps.Play();
            }
        }

        // Update is called once per frame
        void Update()
        {
            time -= Time.deltaTime;
            if (time < 0.5f)
            {
                Vector3[] cornerList = GetCorners(distance_to_camera);
                Vector3 target = cornerList[1];
                // Each frame covers deltaTime/time of the remaining gap, so the flight ends near
                // the corner as time reaches zero. With time 0.4 and deltaTime 0.02 it moves 5% of
                // the gap.
                transform.position += (target - transform.position) / time * Time.deltaTime;
            }
            if (time < 0)
            {
                time = 1f;
                DestroySelf();
            }
        }
        /// <summary>
        /// 获取屏幕四个角点的坐标
        /// </summary>
        /// <param name="distance">摄像机到目标的距离</param>
        /// <returns>四个角点的坐标</returns>
        private Vector3[] GetCorners(float distance)
        {
            Vector3[] corners = new Vector3[4];
            // A 60° field of view at distance 10 gives a half-height of about 5.77 and, at a 16:9
            // aspect, a half-width of about 10.26. The corners are ordered top-left, top-right,
            // bottom-left, bottom-right.
            float halfFOV = (Camera.main.fieldOfView * 0.5f) * Mathf.Deg2Rad;
            float aspect = Camera.main.aspect;//宽高比
            float height = distance * Mathf.Tan(halfFOV);

            //获取宽的距离
            float width = height * aspect;

            //转换的transform
            tx = Camera.main.transform;
            corners[0] = tx.position - tx.right * width;
            corners[0] += tx.up * height;
            corners[0] += tx.forward * distance;

            corners[1] = tx.position + tx.right * width;
            corners[1] += tx.up * height;
            corners[1] += tx.forward * distance;

            corners[2] = tx.position - tx.right * width;
            corners[2] -= tx.up * height;
            corners[2] += tx.forward * distance;

            corners[3] = tx.position + tx.right * width;
            corners[3] -= tx.up * height;
            corners[3] += tx.forward * distance;

            return corners;
        }

        private void DestroySelf()
        {
            ObjectPool.ReturnObjectToPool(this.gameObject);
        }
    }
}
