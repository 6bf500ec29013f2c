// Stand-in for the Unity engine: Matrix4x4 (TRS, identity, multiply).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Matrix4x4
    {
        internal float m00, m10, m20, m30;
        internal float m01, m11, m21, m31;
        internal float m02, m12, m22, m32;
        internal float m03, m13, m23, m33;

        public static Matrix4x4 identity
        {
            get
            {
                var m = new Matrix4x4();
                m.m00 = m.m11 = m.m22 = m.m33 = 1f;
                return m;
            }
        }

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            var c0 = q * new Vector3(s.x, 0f, 0f);
            var c1 = q * new Vector3(0f, s.y, 0f);
            var c2 = q * new Vector3(0f, 0f, s.z);
            var m = new Matrix4x4();
            m.m00 = c0.x; m.m10 = c0.y; m.m20 = c0.z;
            m.m01 = c1.x; m.m11 = c1.y; m.m21 = c1.z;
            m.m02 = c2.x; m.m12 = c2.y; m.m22 = c2.z;
            m.m03 = pos.x; m.m13 = pos.y; m.m23 = pos.z;
            m.m33 = 1f;
            return m;
        }

        /// <summary>
        /// This stub compares all sixteen elements exactly, unlike Unity, where == compares the
        /// columns with a small tolerance.
        /// </summary>
        public static bool operator ==(Matrix4x4 lhs, Matrix4x4 rhs) { return lhs.Equals(rhs); }
        public static bool operator !=(Matrix4x4 lhs, Matrix4x4 rhs) { return !lhs.Equals(rhs); }

        public override bool Equals(object other) { return other is Matrix4x4 && Equals((Matrix4x4)other); }
        bool Equals(Matrix4x4 o)
        {
            return m00 == o.m00 && m10 == o.m10 && m20 == o.m20 && m30 == o.m30 && m01 == o.m01 && m11 == o.m11 && m21 == o.m21 && m31 == o.m31
                && m02 == o.m02 && m12 == o.m12 && m22 == o.m22 && m32 == o.m32 && m03 == o.m03 && m13 == o.m13 && m23 == o.m23 && m33 == o.m33;
        }
        public override int GetHashCode() { return m00.GetHashCode() ^ m11.GetHashCode() ^ m22.GetHashCode() ^ m03.GetHashCode() ^ m13.GetHashCode() ^ m23.GetHashCode(); }
    }
}
