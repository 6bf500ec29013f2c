using UnityEngine;
using UnityEngine.AI;

public class testComponent : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// This samples the nearest NavMesh point within 10 units and draws it with its normal. If
    /// sampling fails, the sphere is drawn at the default hit position.
    /// </summary>
    void OnDrawGizmos() {
        NavMeshHit hit;
        NavMesh.SamplePosition(transform.position, out hit, 10, NavMesh.AllAreas);
        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(hit.position, 0.1f);
        Gizmos.DrawLine(hit.position, hit.position + hit.normal * 5);
    }
}
