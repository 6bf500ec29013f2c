/*
 * Launches bursts of EffectMove pickups from a screen position toward the player, or toward a UI
 * element found by name for gold, diamond or experience targets. Spawn resolves and caches the
 * target, rolls a count and a blast flag, and starts one delayed SpawnObj job per pickup. Each job
 * takes an object from the pool, copies this spawner's tuning onto its EffectMove, sets itself as
 * owner and calls Init last. The isFirstCoin flag, shared by the jobs of the latest burst, gives
 * the arrival sound event to a single pickup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Utility.JobSystem;
using WelriLix.Util.Notify;
using WelriLix.Module.UI;

public class EffectSpawner : MonoBehaviour 
{
	public GameObject effectObj;

	/// <summary>
	/// Each EffectMove reads this through owner to decide on the camera check and which UI event to
	/// broadcast on arrival.
	/// </summary>
	public enum TARGET_TYPE
	{
		TARGET_TYPE_PLAYER,
		TARGET_TYPE_GOLD_UI,
        TARGET_TYPE_DIAMOND_UI,
        TARGET_TYPE_EXP_UI,
	}
	public TARGET_TYPE targetType = TARGET_TYPE.TARGET_TYPE_PLAYER;

	public AudioSource sound;

	public bool Debug;

	public int spawnMin = 10;
	public int spawnMax = 15;
	public float spawnBlastRate = 0.1f;
	public int spawnBlastSpeed = 20;
	public float spwanDelay;
	public float spwanDuration = 0.5f;

    public float speedToOuter = 10.0f;
    public float forceToCenter = 10.0f;
    public float speedToTarget = -10.0f;
    public float forceToTarget = 45.0f;
    public float forceToTargetDelay = 0.1f;

    public float objectScale = 1.0f;

    Transform targetTf;
    RectTransform targetRt;

    public bool isEnable = true;
    [HideInInspector] public string fmodevent;
    [HideInInspector] public string fmodevent_start;
    private bool isFirstCoin;

    public float startSpeedMax = 1.0f;
    public float startSpeedMin = 0.5f;
    public float startSpeedZRate = 0.1f;

    public int numScale = 1;

    private Camera _gameCamera;
    public Camera gameCamera
    {
        get
        {
            if(_gameCamera == null)
            {
                _gameCamera = CameraManager.Instance.MainCamera.mainCamera;
            }

            return _gameCamera;
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// pos is a screen position whose z is the depth used in SpawnObj to convert it back to world
    /// space.
    /// </summary>
    public void Spawn(Vector3 pos, int numberScale = 1)
    {
        if (!isEnable)
            return;

		if (targetType == TARGET_TYPE.TARGET_TYPE_GOLD_UI)
		{
    		if (gameCamera == null|| !gameCamera.enabled)
    		{
    			return;
    		}
		}

        numScale = numberScale;
        isFirstCoin = true;

        // The player transform is looked up on every call. A UI target is found by name only while
        // targetRt is null, and is reused after that.
        if (targetType == TARGET_TYPE.TARGET_TYPE_PLAYER)
        {
            targetTf = GameSystem.ActorManager.Instance.player.OwnerActor.gameObject.transform;
        }
        else if (targetRt == null)
        {
			if (targetType == TARGET_TYPE.TARGET_TYPE_GOLD_UI)
			{         
				GameObject obj = GameObject.Find ("CoinTargetPoint"); 
				if (obj != null)
				{
					targetRt = obj.GetComponent<RectTransform>();
				}
			}

            if (targetType == TARGET_TYPE.TARGET_TYPE_EXP_UI)
            {
                GameObject avatarobj = GameObject.Find("Img_Avatar");
                if (avatarobj != null)
                {
                    targetRt = avatarobj.GetComponent<RectTransform>();
                }
            }

            if (targetType == TARGET_TYPE.TARGET_TYPE_DIAMOND_UI)
            {
                GameObject obj = GameObject.Find("DiamondTargetPoint"); 
                if (obj != null)
                {
                    targetRt = obj.GetComponent<RectTransform>();
                }
            }
        }

        GameDebug.BeginSample("EffectSpawner.Spawn");

		// With spawnBlastRate 0.1, about one burst in ten launches all of its pickups faster.
		bool blast = UnityEngine.Random.Range(0f, 1f) < spawnBlastRate;
		// Integer Random.Range excludes the maximum, so 10 and 15 give 10 to 14 pickups, and
		// numberScale 2 makes that 20 to 28.
		int ToSpawn = UnityEngine.Random.Range(spawnMin, spawnMax);
        ToSpawn *= numScale;

		for (int i = 0; i < ToSpawn; i++)
		{
            Job.Make(SpawnObj(pos, blast));
		}
		if(sound != null)
		{
		    sound.Play();
        }

        if (fmodevent_start != null && fmodevent_start != string.Empty)
        {
            AudioManager.Instance.PlaySE(fmodevent_start, Vector3.zero);
        }

        GameDebug.EndSample();
    }

    protected virtual IEnumerator SpawnObj(Vector3 pos, bool blast)
    {
        // Larger bursts spread over more time. With spwanDuration 0.5 and numScale 2, a pickup
        // appears up to 1 s after spwanDelay.
        float dalay = spwanDelay + UnityEngine.Random.Range(0f, spwanDuration * numScale);
        yield return new WaitForSeconds(dalay);

        GameDebug.BeginSample("EffectSpawner.SpawnObj");

        GameObject newEffect = ObjectPool.GetPooledObject(effectObj.name, spawnMax);
        newEffect.transform.SetParent( transform);
        newEffect.transform.position = gameCamera.ScreenToWorldPoint(pos);

        EffectMove moveComp = newEffect.GetComponent<EffectMove>();

        if (moveComp == null)
        {

            moveComp = newEffect.AddComponent<EffectMove>();
        }

        if (blast)
        {
            moveComp.speedToOuter = speedToOuter + spawnBlastSpeed;
        }
        else
        {
            moveComp.speedToOuter = speedToOuter;
        }

        moveComp.forceToCenter = forceToCenter;
        moveComp.speedToTarget = speedToTarget;
        moveComp.forceToTarget = forceToTarget;
        moveComp.forceToTargetDelay = forceToTargetDelay;
        moveComp.objectScale = objectScale;
        moveComp.startSpeedMax = startSpeedMax;
        moveComp.startSpeedMin = startSpeedMin;
        moveComp.startSpeedZRate = startSpeedZRate;

        moveComp.owner = this;

        // The event goes to whichever job finishes its random wait first, which need not be the
        // first job started.
        if (isFirstCoin)
        {
            moveComp.fmodevent = fmodevent;
            isFirstCoin = false;
        }
        else
        {
            moveComp.fmodevent = string.Empty;
        }

        if (targetType == TARGET_TYPE.TARGET_TYPE_PLAYER)
        {
            moveComp.useTransformTarget = true;
            moveComp.targetTf = targetTf;
        }
        else
        {
            moveComp.useTransformTarget = false;
            moveComp.targetRt = targetRt;
        }
        

        // Init must come after the copies above, because it derives the flight speeds from them.
        moveComp.Init();
        
        GameDebug.EndSample();
    }

	void OnGUI()
	{
	    if (Debug)
	    {
	        if (GUI.Button(new Rect(Screen.width - 190, 100, 100, 40), "Spawn"))
	        {
	            Vector3 pos = new Vector3();

                float angle = UnityEngine.Random.Range(0.0f, 6.28f);
                // Spawns above the player and converts to screen space. SpawnObj uses the
                // resulting z, the distance from the camera, to put pickups back at that depth.
                pos = GameSystem.PlayerManager.Instance.player.OwnerActor.gameObject.transform.position + new Vector3(0, 2.0f, 0);

	            Spawn(gameCamera.WorldToScreenPoint(pos));
	        }
	    }
	}

	void Update()
	{
	}
}
