/*
 * Shifts this object sideways from its starting local position by the camera object's world x
 * times moveRate; SetCam must run before UpdatePosition.
 */
using UnityEngine;
public class MoveWithCamera : MonoBehaviour
{
	private Transform myTransform;
	public float moveRate;
	private Vector3 originPos;	
	private GameObject cam;
	public void SetCam (GameObject cam)
	{
		this.cam = cam;	
	}
	void Start () 
	{
		myTransform = transform;
		originPos = myTransform.localPosition;		
	}
	public void UpdatePosition ()
	{
		myTransform.localPosition = originPos + new Vector3(cam.transform.position.x * moveRate,0,0);
	}
}
