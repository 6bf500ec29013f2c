using UnityEngine;
using GameSystem;
public class CameraControl : MonoBehaviour
{
	public bool canMove = true;
    public bool canZoom = true;
	public bool canRotate = false;
	public Transform moveCon;
	public Transform rotateCon;
	public float baseMoveScale = 0.020833334f;
	public float lastSpeed = 0;
	public float baseSpeedLimit = 120.0f;
	public float speedLimit;
	public float moveScale;
	private Vector3 moveConPos;
	public Vector2 moveRange;
	private float dampling = 0.83f;
	private float lastMousePosX = 0;
	private float baseMousePosX = 0;
	private float baseTimeMove = 0;
	public float baseRotateX = 0;
    public float baseRotateY = 0;
	private Gyroscope gyro;
	public UIMainTown mainTownControl;
	private bool _isEnable = true;
	void Start()
	{
	  moveConPos = moveCon.localPosition;
		moveScale = baseMoveScale * 720f / GameManager.ScreenWidth;    	
	  	speedLimit = baseSpeedLimit * GameManager.ScreenWidth / 720;
        baseRotateX = rotateCon.localEulerAngles.x;
        baseRotateY = rotateCon.localEulerAngles.y;
	}
	void Update ()
	{
		if (_isEnable) {        
		  if (canMove) 
		  {
			 MoveCamera();
		  }
		  mainTownControl.UpdatePosition ();
		}
	}
	
	public void SetEnable (bool isEnable)
	{
		_isEnable = isEnable;
		ResetMove ();
	}
	
	private bool ButtonDown(){
		if (SystemInfo.deviceType == DeviceType.Handheld) {
			return Input.touches.Length > 0 && Input.touches [0].phase == TouchPhase.Began;
	} else {
			return Input.GetMouseButtonDown (0);
		}
	}
	private bool ButtonPress () {
		if (SystemInfo.deviceType == DeviceType.Handheld) {
			return Input.touches.Length > 0;
		} else {
			return Input.GetMouseButton(0);
		}
	}
	private float InputPositionX(){
		#if UNITY_EDITOR
			return Input.mousePosition.x;
		#else
			if (SystemInfo.deviceType == DeviceType.Handheld && Input.touches.Length>0) {
				return Input.touches[0].position.x;
			} else {
				return Input.mousePosition.x;
			}
		#endif
	}
	void ResetMove () {
		lastMousePosX = InputPositionX();
		baseTimeMove = 0;
		baseMousePosX = lastMousePosX;
		lastSpeed = 0;
	}
	void MoveCamera() {
		float toMove = 0;
		
		if (ButtonDown()) 
		{
			ResetMove();
		} 
		else if (ButtonPress()) 
		{
			toMove = -(InputPositionX() - lastMousePosX);
			lastMousePosX = InputPositionX();
		  	toMove = Mathf.Clamp(toMove, -speedLimit, speedLimit);
			if (lastSpeed != 0 && Mathf.Sign(lastSpeed) != Mathf.Sign(toMove)) {
				baseTimeMove = 0;
				baseMousePosX = lastMousePosX;
			}   
			baseTimeMove += Time.deltaTime; 
			lastSpeed = (baseMousePosX - lastMousePosX) / baseTimeMove;			       
		}
		else
		{
			toMove = lastSpeed * Time.deltaTime;
			lastSpeed *= dampling;              
	        if (Mathf.Abs(lastSpeed) < 1) {
		        lastSpeed = 0.0f;
	        }  
		}
        if (!float.IsNaN(toMove) && toMove != 0)
        {
            moveCon.localPosition += new Vector3(toMove,0,0) * moveScale;
        }
		moveCon.localPosition = new Vector3(Mathf.Clamp(moveCon.localPosition.x,moveRange.x, moveRange.y),0,0);
        	 
		float toDeviceOrientationChangeX = 0;
		float toDeviceOrientationChangeY;

		toDeviceOrientationChangeY = Input.acceleration.y * -1;
		toDeviceOrientationChangeX = Input.acceleration.x * 2;

		toDeviceOrientationChangeY = Mathf.Clamp(toDeviceOrientationChangeY, -1f, 1f);
		toDeviceOrientationChangeX = Mathf.Clamp(toDeviceOrientationChangeX, -2f, 2f);

		rotateCon.localEulerAngles =
			rotateCon.localEulerAngles
				+ (new Vector3(baseRotateX + toDeviceOrientationChangeY,
				               baseRotateY + toDeviceOrientationChangeX, rotateCon.localEulerAngles.z) - rotateCon.localEulerAngles)
				* 0.1f;
	}
}
