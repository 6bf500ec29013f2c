/*
 * Holds the camera rig as a lazily found singleton: the main CameraCharacter, HUD and effects
 * cameras, an FMOD studio listener, and a ScreenShake on the main camera. Shake-end events from
 * the ScreenShake are relayed through the manager's own OnShakeEnd. Each frame the listener is
 * moved above the player, so audio follows the character at a fixed height.
 */
using System;
using UnityEngine;
using GameSystem;
using FMODUnity;

public class CameraManager : MonoBehaviour
{
    private static CameraManager _instance;

    public CameraCharacter mainCamera;
    
    public Camera hudCamera;

    public Camera fxCamera;

    public StudioListener audioListener;

    private ScreenShake _shake;

    private Transform _target;

    public event EventHandler OnShakeEnd;

    public GameObject WaterEffect;

    public float listenerY = 15;

    public ScreenShake Shaker
    {
        get
        {
            // Reuses a ScreenShake already on the main camera or adds one, so a shaker exists
            // whenever a CameraCharacter can be found.
            if (this.MainCamera != null && this._shake == null)
            {
                this._shake = this.MainCamera.GetComponent<ScreenShake>();
                if (this._shake == null)
                {
                    this._shake = this.MainCamera.gameObject.AddComponent<ScreenShake>();
                }
            }
            return this._shake;
        }
    }

    public static CameraManager Instance
    {
        get
        {
            // Lookup order: an instance already in the scene, then a "CameraManager" prefab from
            // Resources kept across scene loads, then an empty object with a bare component. Shake
            // events are bound once each time the instance is resolved.
            if (_instance == null)
            {
                _instance = FindObjectOfType<CameraManager>();
                if (_instance == null)
                {
                    var obj = (GameObject)Resources.Load("CameraManager");
                    if (obj != null)
                    {
                        var inst = Instantiate(obj);
                        DontDestroyOnLoad(inst);

                        _instance = inst.GetComponent<CameraManager>();
                    }

                    if (_instance == null)
                    {
                        var gameobj = new GameObject("CameraManager");
                        _instance = gameobj.AddComponent<CameraManager>();
                        _instance.audioListener = _instance.GetComponentInChildren<StudioListener>();
                        DontDestroyOnLoad(gameobj);
                    }
                }

                _instance.BindEvents();
            }

            return _instance;
        }
    }

    public CameraCharacter MainCamera
    {
        get
        {
            // A mainCamera field left unassigned is filled by a scene search on first access.
            if (mainCamera == null)
            {
                mainCamera = FindObjectOfType<CameraCharacter>();
            }
            return mainCamera;
        }
    }

    public Transform Target
    {
        get
        {
            // The getter always derives the target from the player actor, so a value assigned
            // through the setter, as Teleport does, is replaced on the next read.
            if (ActorManager.Instance.player != null && ActorManager.Instance.player.OwnerActor != null)
            {
                this._target = ActorManager.Instance.player.OwnerActor.gameObject.transform;
            }
            else
            {
                this._target = null;
            }
            return this._target;
        }
        set
        {
            _target = value;
        }
    }

    void BindEvents()
    {
        if (Shaker != null)
        {
            Shaker.OnShakeEnd += OnCameraShakeEndCallback;
        }
    }

    public void UnbindCallbacks()
    {
        if (Shaker != null)
        {
            Shaker.OnShakeEnd -= OnCameraShakeEndCallback;
        }
    }

    public void ClearCallbacks()
    {
        // Removes only this manager's subscribers; the relay subscribed on the shaker stays bound.
        OnShakeEnd = null;        
    }

    public void ShakeCamera(ScreenShake.SHAKEMODE mode, float duration, float speed, float magnitude)
    {
        if (this.Shaker != null)
        {
            this.Shaker.PlayShake(mode, duration, speed, magnitude);
        }
    }

    public void ShakeCamera()
    {
        if (this.Shaker != null)
        {
            // Default shake: Perlin mode for 0.3 seconds at speed 30 with magnitude 0.8.
            this.Shaker.PlayShake(ScreenShake.SHAKEMODE.PERLIN_SHAKE, 0.3f, 30.0f, 0.8f);
        }
    }

    public void SetActive(bool flag)
    {
        if (MainCamera != null)
        {
            MainCamera.EnableCamera(flag);
        }
        if (Shaker != null)
        {
            Shaker.enabled = flag;
        }
        if (hudCamera != null)
        {
            hudCamera.enabled = flag;
        }
        if (fxCamera != null)
        {
            fxCamera.enabled = flag;
        }
        if (audioListener != null)
        {
            audioListener.gameObject.SetActive(flag);
        }
        if (!flag)
        {
            // Disabling the rig resets Time.timeScale to GameManager.GameSpeed; enabling it leaves
            // the time scale unchanged.
            Time.timeScale = GameManager.GameSpeed;
        }
    }

    public void Teleport(Transform target)
    {
        Target = target;
        MainCamera.TeleportFollowTarget(target);
    }

    private void OnCameraShakeEndCallback(object sender, System.EventArgs args)
    {
        if (this.OnShakeEnd != null)
        {
            // Relays with this manager as sender and null arguments, so subscribers never see the
            // ScreenShake itself.
            this.OnShakeEnd(this, null);
        }
    }
    
    public void UseWaterEffect(bool flag)
    {
        if(WaterEffect != null)
        {
            WaterEffect.SetActive(flag);
        }
    }

    void Update()
    {
        if (Target != null && audioListener != null)
        {
            // listenerY (15 by default) fixes the height; only the target's x and z are followed.
            audioListener.transform.position = new Vector3(Target.position.x, listenerY, Target.position.z);
        }
    }
}
