// Stand-in for the Unity engine: Bounds, Ray and RaycastHit value types.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Bounds
    {
        Vector3 m_Center;
        Vector3 m_Extents;

        internal Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }

        public bool IntersectRay(Ray ray)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            var a = m_Center - m_Extents; var b = m_Center + m_Extents;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                if (Math.Abs(d) < 1E-08f)
                {
                    if (o < a[i] || o > b[i]) return false;
                    continue;
                }
                float t1 = (a[i] - o) / d, t2 = (b[i] - o) / d;
                if (t1 > t2) { var tmp = t1; t1 = t2; t2 = tmp; }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            return tmax >= 0f;
        }
    }

    public struct Ray
    {
        Vector3 m_Origin;
        Vector3 m_Direction;

        internal Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

        internal Vector3 origin { get { return m_Origin; } }
        internal Vector3 direction { get { return m_Direction; } }

        internal Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
    }

    public struct RaycastHit
    {
        internal Vector3 m_Point;

        public Vector3 point { get { return m_Point; } }
    }
}
