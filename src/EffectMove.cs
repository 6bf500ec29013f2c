/*
 * Moves one pooled pickup toward a world transform, or toward a UI element projected into the
 * world, then plays its arrival feedback and returns itself to the pool. EffectSpawner copies its
 * tuning into the public fields and sets owner and a target. It must then call Init before the
 * first Update, because Init derives the per-flight speeds. Each Update refreshes the target
 * position through getTargetPos, adds a decaying outward drift, and steers toward the target with
 * a speed that starts negative and grows.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Util.Notify;

public class EffectMove : MonoBehaviour
{
    public string fmodevent;
    Vector3 speedVec;
    bool onTarget = false;

    public float speedToOuter = 20.0f;
    public float forceToCenter = 3.0f;
    public float speedToTarget = -10.0f;
    public float forceToTarget = 25.0f;
    public float forceToTargetDelay = 0.1f;

    public float objectScale = 1.0f;
    float runtime_speedToOuter;
    float runtime_speedToTarget;
    float runtime_time = 0.0f;

    public float startSpeedMax = 1.0f;
    public float startSpeedMin = 0.5f;
    public float startSpeedZRate = 0.1f;

    public bool useTransformTarget = false;
    public Transform targetTf;
    public RectTransform targetRt;
    public EffectSpawner owner;

    private Camera _gameCamera;
    private Camera gameCamera
    {
        get
        {
            if (_gameCamera == null)
            {
                _gameCamera = CameraManager.Instance.MainCamera.mainCamera;
            }

            return _gameCamera;
        }
    }

    void Start()
    {
    }

    public void Init()
    {
        float angle = Random.Range(0.0f, 6.28f);
        float x = Mathf.Sin(angle);
        float z = Mathf.Cos(angle);
        float y = Random.Range(0.0f, 1.0f) * startSpeedZRate;

        speedVec = new Vector3(x, y, z);
        // Read before normalizing, so the raw vector's length scales the outward speed. With y =
        // 0.1 the length is about 1.005, and speedToOuter 20 becomes about 20.1 before the random
        // factor below.
        runtime_speedToOuter = speedToOuter * speedVec.magnitude;
        speedVec.Normalize();
        runtime_speedToTarget = speedToTarget;

        runtime_speedToOuter *= Random.Range(startSpeedMin, startSpeedMax);
        // With speedToTarget -10 this gives -15 to -5, so the pickup first backs away from its
        // target until forceToTarget turns the speed positive.
        runtime_speedToTarget *= Random.Range(0.5f, 1.5f);
        transform.localScale = new Vector3(objectScale, objectScale, objectScale);
        runtime_time = 0.0f;
        onTarget = false;
    }

    /// <summary>
    /// Cached per pickup, so each pickup computes its own target position at most once per frame;
    /// the corner buffer is shared scratch space.
    /// </summary>
    int frameUpdated = 0;
    Vector3 toTargetPos;
    static Vector3[] corners = new Vector3[4]; 

    Vector3 getTargetPos()
    {
        if (useTransformTarget && targetTf != null)
        {
            return targetTf.position;
        }
        else if(targetRt != null)
        {
            // Converts the rect's centre from UI space into screen pixels. GetWorldCorners fills
            // bottom-left, top-left, top-right, bottom-right, so these midpoints are the centre.
            // They are scaled by uiScale and shifted by half the screen. z is the camera distance,
            // so ScreenToWorldPoint places the point at that depth.
            float uiScale = (float)Screen.height/ UIClip.resolution.y / 1.78f * 640;
            targetRt.GetWorldCorners(corners);
            float gameDist = CameraManager.Instance.MainCamera.distance;
            Vector3 screenPos = new Vector3((corners[1].x + corners[2].x) / 2 * uiScale + Screen.width / 2f, (corners[2].y + corners[3].y) / 2 * uiScale + Screen.height / 2f, gameDist);
            return gameCamera.ScreenToWorldPoint(screenPos);
        }

        return Vector3.zero;
    }

	void Update()
	{
        if(owner.targetType == EffectSpawner.TARGET_TYPE.TARGET_TYPE_GOLD_UI)
        {
    		if (gameCamera == null || !gameCamera.enabled)
    		{
                ObjectPool.ReturnObjectToPool(gameObject);

    			return;
    		}
        }

        if(frameUpdated != Time.frameCount)
        {
            toTargetPos = getTargetPos();
            frameUpdated = Time.frameCount;
        }

		runtime_time += Time.deltaTime;

		transform.LookAt(gameCamera.transform.position, -Vector3.up);

		if (!onTarget)
		{
			transform.position += speedVec * runtime_speedToOuter * Time.deltaTime;

			// The drift slows by forceToCenter per second and is clamped at zero. At 20 and 3 it
			// would last about 6.7 s, longer than the 5 s cap below.
			if (runtime_speedToOuter > 0.0f)
			{
				runtime_speedToOuter -= forceToCenter * Time.deltaTime;
			}
			else
			{
				runtime_speedToOuter = 0.0f;
			}

			Vector3 targetPos = toTargetPos;
			Vector3 moveVec = targetPos - transform.position;

			// The target speed stays at its negative start for forceToTargetDelay seconds. After
			// that, -10 + 25·t crosses zero 0.4 s later.
			if (runtime_time >= forceToTargetDelay)
			{
				runtime_speedToTarget += forceToTarget * Time.deltaTime;
			}

			// Arrival is when the remaining distance is shorter than this frame's step. For
			// example, speed 30 at 0.016 s gives 0.48 units. A negative speed never passes this
			// test.
			if (moveVec.magnitude < runtime_speedToTarget * Time.deltaTime)
			{
				OnTarget();
				onTarget = true;
				transform.position = targetPos;
                ObjectPool.ReturnObjectToPool(gameObject);

				return;
			}

			moveVec.Normalize();
			transform.position += moveVec * runtime_speedToTarget * Time.deltaTime;
		}
		else
		{
            ObjectPool.ReturnObjectToPool(gameObject);
		}

		// Every flight ends after five seconds, whether or not it arrived.
		if (runtime_time >= 5.0f)
		{
            ObjectPool.ReturnObjectToPool(gameObject);
		}  
	}

    void OnTarget()
    {
        // Only one pickup per spawn burst gets a non-empty event, so the arrival sound plays once
        // per burst.
        if(fmodevent != null && fmodevent != string.Empty)
        {
            AudioManager.Instance.PlaySE(fmodevent, transform.position);
        }

		if (owner.targetType == EffectSpawner.TARGET_TYPE.TARGET_TYPE_GOLD_UI)
		{
            NotifyMgr.Broadcast("UIEventAnim", UIEventType.GoldOnTarget);
		}

        if (owner.targetType == EffectSpawner.TARGET_TYPE.TARGET_TYPE_DIAMOND_UI)
        {
            NotifyMgr.Broadcast("UIEventAnim", UIEventType.DiamondOnTarget);
        }
    }
}
