// Stand-in for the Unity engine: navigation on a flat, open plane (samples hit the asked point, paths are straight lines).
using System.Collections.Generic;

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus
    {
        PathComplete = 0,
        PathPartial = 1,
        PathInvalid = 2
    }

    public struct NavMeshHit
    {
        internal Vector3 m_Position;
        internal Vector3 m_Normal;

        public Vector3 position { get { return m_Position; } set { m_Position = value; } }

        public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }

    }

    public sealed class NavMeshPath
    {
        internal Vector3[] m_Corners = new Vector3[0];

        public Vector3[] corners { get { return m_Corners; } }

        public void ClearCorners()
        {
            m_Corners = new Vector3[0];
        }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        /// <summary>
        /// Always succeeds at the asked point, ignoring maxDistance and areaMask, whereas Unity
        /// returns false when no NavMesh lies within maxDistance.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { m_Position = sourcePosition, m_Normal = Vector3.up };
            return true;
        }

        /// <summary>
        /// Always succeeds with a straight two-corner path, where Unity routes the path over the
        /// NavMesh.
        /// </summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.m_Corners = new[] { sourcePosition, targetPosition };
            return true;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        [SerializeField] float m_Speed = 3.5f;
        [SerializeField] float m_AngularSpeed = 120f;
        [SerializeField] float m_Acceleration = 8f;
        [SerializeField] float m_StoppingDistance;
        [SerializeField] bool m_AutoBraking = true;
        [SerializeField] float m_BaseOffset;
        [SerializeField] float m_Radius = 0.5f;
        [SerializeField] float m_Height = 2f;
        [System.NonSerialized] Vector3 m_Destination;
        [System.NonSerialized] bool m_HasPath;
        [System.NonSerialized] bool m_IsStopped;

        public float speed { get { return m_Speed; } set { m_Speed = value; } }
        public float angularSpeed { get { return m_AngularSpeed; } set { m_AngularSpeed = value; } }
        public float acceleration { get { return m_Acceleration; } set { m_Acceleration = value; } }
        public float stoppingDistance { get { return m_StoppingDistance; } set { m_StoppingDistance = value; } }
        public bool autoBraking { get { return m_AutoBraking; } set { m_AutoBraking = value; } }
        public float baseOffset { get { return m_BaseOffset; } set { m_BaseOffset = value; } }
        public float radius { get { return m_Radius; } set { m_Radius = value; } }
        public float height { get { return m_Height; } set { m_Height = value; } }
        public bool isOnNavMesh { get { return isActiveAndEnabled; } }

        /// <summary>
        /// Always false, unlike Unity, where a path can still be computing for some frames after
        /// SetDestination.
        /// </summary>
        public bool pathPending { get { return false; } }

        public NavMeshPathStatus pathStatus { get { return m_HasPath ? NavMeshPathStatus.PathComplete : NavMeshPathStatus.PathInvalid; } }

        public Vector3 destination
        {
            get { return m_HasPath ? m_Destination : transform.position; }
            set { SetDestination(value); }
        }

        public float remainingDistance
        {
            get
            {
                if (!m_HasPath) return 0f;
                var d = m_Destination - transform.position;
                d.y = 0f;
                return d.magnitude;
            }
        }

        public Vector3 desiredVelocity
        {
            get
            {
                if (!m_HasPath || m_IsStopped || remainingDistance <= m_StoppingDistance) return Vector3.zero;
                var d = m_Destination - transform.position;
                d.y = 0f;
                return d.normalized * m_Speed;
            }
        }

        public bool SetDestination(Vector3 target)
        {
            if (!isOnNavMesh) return false;
            m_Destination = target;
            m_HasPath = true;
            return true;
        }

        public void Stop() { m_IsStopped = true; }

        public void Resume() { m_IsStopped = false; }

        /// <summary>
        /// Moves in a straight line at constant speed and snaps the rotation, ignoring
        /// acceleration, angularSpeed and autoBraking, which Unity's agent applies.
        /// </summary>
        internal void EngineUpdate(float dt)
        {
            if (!m_HasPath || m_IsStopped || dt <= 0f) return;
            var pos = transform.position;
            var to = m_Destination - pos;
            to.y = 0f;
            float dist = to.magnitude;
            if (dist <= m_StoppingDistance || dist < 1E-04f) return;
            float step = Mathf.Min(m_Speed * dt, dist - m_StoppingDistance);
            var dir = to / dist;
            transform.position = new Vector3(pos.x + dir.x * step, pos.y, pos.z + dir.z * step);
            transform.rotation = Quaternion.LookRotation(dir);
        }
    }

}
