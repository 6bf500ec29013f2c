/*
 * Flies one pooled gold sprite to a target object. A random launch slows down while a homing speed
 * grows, and the scale rises from scaleStart to 1 as the launch speed decays. On arrival the
 * sprite pops to scaleMax and shrinks back before returning to the pool. Start scales the tuning
 * by screen width and calls Init, and GoldSpawner calls Init again on each reuse.
 */
using UnityEngine;

public class GoldMove : MonoBehaviour 
{
    public GameObject target;
    Vector3 speedVec;
    bool onTarget = false;

    public float startSpeedMax = 50.0f;
    public float startSpeedMin = 10.0f;

    public float speedValue = 200.0f;
    public float speedForward = 100.0f;

    public float damping = 100.0f;
    public float forceForword = 200.0f;

    public float scaleStart = 0.1f;
    float scaleMax = 1.5f;
    float scaleValue = 1.0f;

    float runtime_speedValue = 200.0f;
    float runtime_speedForward = 100.0f;
    float runtime_speedStart = 0.0f;

    // Use this for initialization
    void Start()
    {
        // A 1280-pixel-wide screen gives 3.0, so speedValue 200 becomes 600. Start runs once per
        // object, so pooled reuse does not scale again.
        float screenScale = (float)Screen.width / 640 * 1.5f;
        speedValue *= screenScale;
        speedForward *= screenScale;
        damping *= screenScale;
        forceForword *= screenScale;
        Init();
    }

    public void Init()
    {
        // Each component is the midpoint minus a random value, so with 50 and 10, x lies in
        // -20..20 and y in -16..16.
        speedVec = new Vector3((startSpeedMax + startSpeedMin) / 2 - Random.Range(startSpeedMin, startSpeedMax), ((startSpeedMax + startSpeedMin) / 2 - Random.Range(startSpeedMin, startSpeedMax)) * 0.8f, 0);
        scaleValue = scaleStart;
        // Uses the length before normalizing. A vector (12, 8) of length about 14.4 gives 200 ×
        // 14.4 ≈ 2884 before the random factor.
        runtime_speedValue = speedValue * speedVec.magnitude;
        speedVec.Normalize();
        runtime_speedForward = speedForward;

        runtime_speedValue *= Random.Range(0.5f, 1.5f);
        runtime_speedForward *= Random.Range(0.5f, 1.5f);
        runtime_speedStart = runtime_speedValue;
        onTarget = false;
    }

    // Update is called once per frame
    void Update () 
    {
        if (target == null)
        {
            return;
        }

        if (!onTarget)
        {
	        transform.position += speedVec * runtime_speedValue * Time.deltaTime;

	        if (runtime_speedValue > 0.0f)
	        {
	            runtime_speedValue -= damping * Time.deltaTime;
	        }
	        else
	        {
                runtime_speedValue = 0.0f;
	        }
            Vector3 moveVec = target.transform.position - transform.position;

            runtime_speedForward += forceForword * Time.deltaTime;

            if (moveVec.magnitude < runtime_speedForward * Time.deltaTime)
            {
                onTarget = true;
                scaleValue = scaleMax;
                transform.position = target.transform.position;

                GameUI.UICurrency uc = GameObject.Find("Gold").GetComponent<GameUI.UICurrency>();
                if(uc != null)
                {
                    uc.AddGold(100);
                }

                return;
            }

            moveVec.Normalize();
            transform.position += moveVec * runtime_speedForward * Time.deltaTime;

            if (runtime_speedStart > 0.0f)
            {
                // With scaleStart 0.1 and half the launch speed gone, the scale is 0.1 + 0.9 × 0.5
                // = 0.55.
                scaleValue = scaleStart + (1.0f - scaleStart) * (runtime_speedStart - runtime_speedValue) / runtime_speedStart;
            }

            if (scaleValue >= 1.0f)
            {
                scaleValue = 1.0f;
            }

            transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
        }
        else
        {
            transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
            // Shrinks at 2 per second from 1.5, so the sprite is pooled about 0.25 s after
            // arrival.
            scaleValue -= Time.deltaTime * 2.0f;
            if (scaleValue <= 1.0f)
            {
                ObjectPool.ReturnObjectToPool(gameObject);
            }
        }
	}
}
