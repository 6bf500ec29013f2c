/*
 * Debug behaviour for navigation. A right click raycasts from the mouse into the scene and sends
 * the hit point to the attached navigation agent. Every frame, while a target is set, a NavMesh
 * path is recomputed from this object to the target and its corners are copied into a waypoint
 * list. Gizmos draw that path and, for an optional probe point, the closest point on the list and
 * the point returned by the agent's move helper.
 */
using UnityEngine;
using System.Collections.Generic;

public class testAI : MonoBehaviour
{
    public Transform target, testPt;
    /// <summary>
    /// Reused by CalculatePath every frame and read by OnDrawGizmos; it holds no corners until a
    /// target has been set.
    /// </summary>
    UnityEngine.AI.NavMeshPath path;
    AINaviationAgent agent;
    List<Vector3> waypoints = new List<Vector3>();
	
	// Use this for initialization
	void Start () {
        path = new UnityEngine.AI.NavMeshPath();
        agent = GetComponent<AINaviationAgent>();
        agent.Init();
	}
	
	void UpdateInput()
    {
        if(agent != null && Input.GetMouseButtonDown(1))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
			{
                agent.SetTarget(hit.point, true);
            }
        }
    }
	// Update is called once per frame
	void Update () {
        UpdateInput();
        if(target != null)
        {
            Vector3 src = transform.position;
            Vector3 dst = target.position;
            UnityEngine.AI.NavMeshHit hit;
            // Both endpoints are snapped onto the NavMesh first, trying a 2 unit radius and then
            // widening to 50. If neither finds a mesh point the raw position is kept, and the path
            // may then have no corners.
            if (UnityEngine.AI.NavMesh.SamplePosition(transform.position, out hit, 2f, UnityEngine.AI.NavMesh.AllAreas)) src = hit.position;
            else if (UnityEngine.AI.NavMesh.SamplePosition(transform.position, out hit, 50f, UnityEngine.AI.NavMesh.AllAreas)) src = hit.position;

            if (UnityEngine.AI.NavMesh.SamplePosition(target.position, out hit, 2f, UnityEngine.AI.NavMesh.AllAreas)) dst = hit.position;
            else if (UnityEngine.AI.NavMesh.SamplePosition(target.position, out hit, 50f, UnityEngine.AI.NavMesh.AllAreas)) dst = hit.position;

            UnityEngine.AI.NavMesh.CalculatePath(src, dst, UnityEngine.AI.NavMesh.AllAreas, path);
            waypoints.Clear();
            foreach (Vector3 p in path.corners)
            {
                waypoints.Add(p);
            }
        }
	}

    void OnDrawGizmos()
    {
        if (path != null)
        {
            for (int i = 0; i < path.corners.Length; i++)
            {
                Gizmos.color = Color.red;
                Vector3 p = path.corners[i];
                Gizmos.DrawSphere(p, 0.5f);
                if (i + 1 < path.corners.Length)
                {
                    Vector3 p2 = path.corners[i + 1];
                    Gizmos.color = Color.green;
                    Gizmos.DrawLine(p, p2);
                }
            }

            if (testPt != null)
            {
                // The index starts at 0 on every draw call.
                int index = 0;
                Vector3 p = AINaviationAgent.GetClosestPosOnPath(testPt.position, waypoints, ref index);
                Gizmos.color = Color.yellow;
                Gizmos.DrawSphere(p, 0.2f);
                Gizmos.DrawLine(testPt.position, p);

                bool isFarFromDestination = false;
                // The flag returned here is not used by the gizmo drawing.
                p = AINaviationAgent.GetMovePosOnPath(testPt.position, waypoints, 1f, out isFarFromDestination);
                Gizmos.color = Color.blue;
                Gizmos.DrawSphere(p, 0.2f);
                Gizmos.DrawLine(testPt.position, p);
            }
        }
    }
}
