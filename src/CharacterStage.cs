/*
 * Shows one actor as a 3D preview for the UI. The CreateModel methods build the actor, put it on
 * the UIModel layer and aim the child camera at a render texture. While an actor exists, the local
 * player's equip events are mirrored onto it, and Release unbinds them before the actor is
 * destroyed. Each FixedUpdate spins the actor from a decaying drag speed and eases its relax
 * blend. TriggerAnimation steps through a cycle of one relax toggle and three skills.
 */
using UnityEngine;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;

public class CharacterStage : MonoBehaviour, IUI3DModel
{ 
    /// <summary>
    /// Texture from the last CreateModel call; the UpdateModel overloads do nothing while it is
    /// null.
    /// </summary>
    private RenderTexture _rtex;

    public bool debugInput = false;
    private Camera _modelCamera;

    public Camera ModelCamera
    {
        get
        {
            if (_modelCamera == null)
            {
                _modelCamera = GetComponentInChildren<Camera>();
            }

            return _modelCamera;
        }
    }

    bool isDragging = false;

    public float rotateSpeed = 10;
    public float lerpSpeed = 7;

	/// <summary>
	/// Only x is used; each fixed step turns the actor speed.x times rotateSpeed degrees about
	/// world up.
	/// </summary>
	Vector3 speed = Vector3.zero;

    Actor _actor;

    int animationIdx = 0;
    float relaxTo = 1.0f;
    float relax = 1.0f;

    string[] animationList = new string[]{"Idle", "Show1", "Show2", "Show3"};
    /// <summary>
    /// Rows are picked by the actor's Chara.Id minus one and columns by animationIdx, so ids 1 to 3
    /// are expected; column 0 is never read because index 0 toggles relax instead.
    /// </summary>
    int[,] skillList = new int[,]{
        {0, 204, 205, 206},
        {0, 1, 1, 1},
        {0, 201, 202, 203}
    };

    public Actor actor
    {
        get { return _actor; }
        set { _actor = value; }
    }

    bool isActive = true;

    /// <summary>
    /// Each CreateModel call binds these after building its actor and Release unbinds them first,
    /// so one subscription exists per live actor.
    /// </summary>
    public void BindEvents()
    {
        if (GameSystem.PlayerManager.Instance != null)
        {
            GameSystem.PlayerManager.Instance.player.OnEquip += OnCharacterEquipCallback;
            GameSystem.PlayerManager.Instance.player.OnRemoveEquipment += OnCharacterRemoveEquipmentCallback;
        }
    }

    public void UnbindEvents()
    {
        if (GameSystem.PlayerManager.Instance != null)
        {
            GameSystem.PlayerManager.Instance.player.OnEquip -= OnCharacterEquipCallback;
            GameSystem.PlayerManager.Instance.player.OnRemoveEquipment -= OnCharacterRemoveEquipmentCallback;
        }
    }

    private void OnCharacterEquipCallback(object sender, EquipmentEventArgs e)
    {
        if (actor != null)
        {
            actor.Chara.Equip(e.equipment);
        }
    }

    private void OnCharacterRemoveEquipmentCallback(object sender, EquipmentEventArgs e)
    {
        if (actor != null)
        {
            actor.Chara.UnEquip(e.equipment.Slot);
        }
    }

    public void UpdateModel(GameSystem.Character chara)
    {
        if (_rtex == null)
        {
            return;
        }
        CreateModel<GameSystem.Character>(chara, _rtex);
    }

    public void UpdateModel(int charaClassTypID)
    {
        if (_rtex == null)
        {
            return;
        }
        CreateModelByID(charaClassTypID, _rtex);
    }

    /// <summary>
    /// Replaces any current actor with a new UI actor for the given class id. The actor is parented
    /// to this object, whereas CreateModel parents it to the camera.
    /// </summary>
    public GameObject CreateModelByID(int id, RenderTexture rtex)
    {
        if (actor != null)
        {
            Release();
        }
        actor = GameSystem.ActorManager.Instance.CreateUIActor(id);
        BindEvents();
        int layer = LayerMask.NameToLayer("UIModel");
        actor.Movement.CharaCtrl.enabled = false;
        actor.transform.SetLayer(layer);
        actor.transform.SetParent(transform);

        actor.Chara.AnimationMgr.SetRelax(1);

        // With a texture the camera clears to its background colour; with null it clears only
        // depth, so the model is drawn over whatever is already on screen.
        ModelCamera.targetTexture = rtex;
        if (rtex != null)
        {
            ModelCamera.clearFlags = CameraClearFlags.Color;
        }
        else
        {
            ModelCamera.clearFlags = CameraClearFlags.Depth;
        }

		_rtex = rtex;

        return actor.gameObject;
    }

    public void SetPosition(Vector3 pos)
    {
        ModelCamera.transform.localPosition = pos;
    }

    /// <summary>
    /// c is cast to GameSystem.Character. The actor is parented to the camera, so SetPosition moves
    /// the camera and the model together.
    /// </summary>
    public GameObject CreateModel<T>(T c, RenderTexture rtex)
    {
        GameSystem.Character chara = c as GameSystem.Character;

        if (actor != null)
        {
            Release();
        }

        // With no PlayerManager, a Player's equipment slots are first filled from the item data
        // DataStorage holds under its PlayerUID, if there is any.
        if (GameSystem.PlayerManager.Instance == null)
        {
            var player = c as GameSystem.Player;
			if(player != null && DataStorage.Instance.dict_item_info_arr.ContainsKey(player.PlayerUID))
			{
				chara.equipmentSlots.UpdateByStorage(DataStorage.Instance.dict_item_info_arr[player.PlayerUID]);
			}
        }

        actor = GameSystem.ActorManager.Instance.CreateUIActor(chara);
        BindEvents();
        int layer = LayerMask.NameToLayer("UIModel");
        actor.Movement.CharaCtrl.enabled = false;
        actor.transform.SetLayer(layer);
        actor.transform.SetParent(ModelCamera.transform);

        actor.Chara.AnimationMgr.SetRelax(1);

        // Same clear rule as in CreateModelByID.
        ModelCamera.targetTexture = rtex;
        if (rtex != null)
        {
            ModelCamera.clearFlags = CameraClearFlags.Color;
        }
        else
        {
            ModelCamera.clearFlags = CameraClearFlags.Depth;
        }

        if (actor.Shadow != null)
        {
            actor.Shadow.gameObject.SetActive(false);
        }
        _rtex = rtex;

        return actor.gameObject;
    }

    /// <summary>
    /// Advances the show cycle by one. Example for Chara.Id 3: index 0 toggles relax, indexes 1, 2
    /// and 3 cast skills 201, 202 and 203 from row 2, and then the index wraps to 0.
    /// </summary>
    public void TriggerAnimation()
    {
        if (actor == null)
        {
            return;
        }
        if (animationIdx >= animationList.Length)
        {
            animationIdx = 0;
        }
        string n = animationList[animationIdx];
        // The target drops to 0 when it is near 1, and goes back to 1 only once relax has eased
        // below 0.1; a press while relax is still easing down changes nothing.
        if (animationIdx == 0)
        {
            if (relaxTo > 0.9f)
            {
                relaxTo = 0;
            }
            else if (relax < 0.1f)
            {
                relaxTo = 1;
            }
        }
        else
        {
            int skillId = skillList[actor.Chara.Id - 1, animationIdx];
            CastSkill(skillId);
        }
        animationIdx += 1;
    }

    public void CastSkill(int skillId)
    {
        if (actor != null)
        {
            GameSystem.SkillSystem.Skill skill = GameSystem.SkillSystem.SkillManager.CreateSkill(skillId);
            if (skill != null)
            {
                skill.Cast(actor.Chara, null);
            }
        }
    }

    public void PlayAnimation(string animName)
    {
        if (actor != null)
        {
            actor.Chara.AnimationMgr.PlayAnimation(animName);
        }
    }

    public void PlayAnimationState(string stateName)
    {
        if (actor != null)
        {
            actor.Chara.AnimationMgr.PlayAnimationState(stateName);
        }
    }

    public void RotateActor(float deltaX, bool dragging = true)
    {
		speed.x = deltaX;
        isDragging = dragging;
    }

    public void ReleaseDragging()
    {
        if (isDragging)
        {
            isDragging = false;
        }
    }

    /// <summary>
    /// This flag also gates FixedUpdate. The camera is toggled only if ModelCamera has already
    /// looked it up.
    /// </summary>
    public void SetActive(bool isActive)
    {
        this.isActive = isActive;
        if (_modelCamera != null)
        {
            _modelCamera.gameObject.SetActive(isActive);
        }
    }

    void FixedUpdate()
    {
        if (!isActive) return;

        if (debugInput)
        {
            UpdateInput();
        }
        UpdateRotation();
        UpdateRelax();
    }

    void UpdateRelax()
    {
        if (actor == null)
        {
            return;
        }
        if (relax != relaxTo)
        {
            // With the default fixed step of 0.02 s the factor is 0.2, so relax easing from 1 to 0
            // goes 0.8, 0.64, 0.512 and so on.
            relax = Mathf.Lerp(relax, relaxTo, Time.deltaTime * 10);
            actor.Chara.AnimationMgr.SetRelax(relax);
        }
    }

    void UpdateInput()
    {
        if (Input.GetMouseButton(0))
        {
            RotateActor(-Input.GetAxis("Mouse X"));
            isDragging = true;
        }
        else
        {
            ReleaseDragging();
        }
    }

    void UpdateRotation()
    {
        if (actor != null)
        {
            // Example: with lerpSpeed 7 and a 0.02 s step, speed keeps 86 percent per step, so
            // with rotateSpeed 10 a spin of 1 turns about 8.6 degrees, then 7.4, then 6.4.
            float delta = Time.deltaTime*lerpSpeed;

            speed = Vector3.Lerp(speed, Vector3.zero, delta);

            actor.transform.Rotate(Vector3.up * speed.x * rotateSpeed, Space.World);
        }
    }

    /// <summary>
    /// Clears the current skill and unbinds the equipment events before releasing and destroying
    /// the actor, so no later equip event reaches it.
    /// </summary>
    public void Release()
    {
        if (actor != null)
        {
            actor.Chara.CurrentSkill = null;
            UnbindEvents();
            actor.Release();
            Destroy(actor.gameObject);
            actor = null;
        }
    }

    public void OnEnd()
    {
        Release();
        if (this != null && this.gameObject != null)
        {
            Destroy(this.gameObject);
        }
    }

}
