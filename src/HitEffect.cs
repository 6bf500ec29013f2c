/*
 * Briefly tints an actor's renderers with a damage-dependent color and plays a hit sound, and can
 * also fade them out and back. The list of materials to tint is built lazily from child renderers.
 * It is dropped whenever the actor's equipment model changes, so the next access rebuilds it from
 * the new renderers. Init binds that equipment event on the given actor, and Release and OnDestroy
 * unbind it, clear the cache and kill a running color job.
 */
using UnityEngine;
using System.Collections;
using GameSystem;
using Utility.JobSystem;
using System.Collections.Generic;

public class HitEffect : MonoBehaviour 
{
    public Color hitColor;
    GameSystem.Damage damage;
    public float playDuration = 0.2f;

    List<ChangeMaterial> _changeMaterials;
    Actor actor = null;

    Job changeColorJob = null;

    private void BindEvents()
    {
        if (actor != null)
        {
            actor.Chara.equipmentAttacher.OnEquipModelChange += OnCharacterChangeEquipmentCallback;
        }
    }

    private void UnbindEvents()
    {
        if (actor != null)
        {
            // Skips the unbind when the character is gone or is being recycled.
            if (actor.Chara != null && !actor.Chara.Recycling)
            {
                actor.Chara.equipmentAttacher.OnEquipModelChange -= OnCharacterChangeEquipmentCallback;
            }
        }
    }

    public void Init(Actor actorOwner)
    {
        if (actorOwner == null)
            return;

        // Unbinds from the previous actor first, so one HitEffect never listens to two actors'
        // equipment events.
        if (actor != null)
        {
            UnbindEvents();
        }
        actor = actorOwner;

        BindEvents();
    }

    public void OnDestroy()
    {
        Release();
    }

    public void Release()
    {
        UnbindEvents();

        if(_changeMaterials != null)
        {
            _changeMaterials.Clear();
            _changeMaterials = null;
        }

        damage = null;
        actor = null;

        if(changeColorJob != null)
        {
            changeColorJob.KillJob();
            changeColorJob = null;
        }
    }
	
	private List<ChangeMaterial> changeMaterials
	{
		get
		{
            if (_changeMaterials == null)
            {
                _changeMaterials = new List<ChangeMaterial>();
            }

            if (_changeMaterials.Count == 0)
            {
				Renderer[] rendererList = gameObject.GetComponentsInChildren<Renderer>();
                foreach (var obj in rendererList)
				{
					if (obj != null)
					{
                        if (obj.name.Contains("shadow"))
                            continue;

						ChangeMaterial newchangeMaterial = new ChangeMaterial();
						// Renderer.material returns a per-renderer instance, so tinting it does
						// not change other objects that share the material.
						if(obj.material.HasProperty("_Color"))
						{
							newchangeMaterial.newMaterial = obj.material;
							newchangeMaterial.originColor = obj.material.color;
							_changeMaterials.Add(newchangeMaterial);
						}
					}
				}
			}
			return _changeMaterials;
		}
	}
	
	public void PlayDieEffect()
    {
    }

    private float alpha = 1;

    IEnumerator DieEffectJob()
    {
        float speed = 2.0f;
        float time = 0;
        while (true)
        {
            // Alpha falls at 2 per second: 1.0 at the start and 0.5 after 0.25 s. The loop ends
            // after 0.5 s, and colors are restored one second later.
            alpha = 1.0f - time * speed;
            foreach (ChangeMaterial myChangeMaterial in changeMaterials)
            {
                myChangeMaterial.newMaterial.color = new Color(1.0f, 1.0f, 1.0f, alpha);
            }

            time += Time.deltaTime;
            if (time > 1.0f / speed)
            {
                break;
            }
			yield return null;
		}

        yield return new WaitForSeconds(1);

        foreach(ChangeMaterial myChangeMaterial in changeMaterials)
        {
            myChangeMaterial.newMaterial.color = myChangeMaterial.originColor;
        }

        alpha = 1;
    }

	public void PlayHitEffect(GameSystem.Damage dmg)
	{
        damage = dmg;
        changeColorJob = Job.Make(HitEffectJob());

        AudioManager.Instance.PlayUniversalEventByEnum(UniversalFmodEventEnum.UNIVERSAL_FMODEVENT_HIT, transform.position);
    }

    IEnumerator HitEffectJob()
    {
        hitColor = damage.GetHitColor();
        foreach(ChangeMaterial myChangeMaterial in changeMaterials)
        {
            // Keeps the alpha shared with the fade, so a hit during a fade does not make the
            // renderers opaque again.
            myChangeMaterial.newMaterial.color = new Color(hitColor.r, hitColor.g, hitColor.b, alpha);
        }

        yield return new WaitForSeconds(playDuration);

        if (gameObject != null)
        { 
            foreach (ChangeMaterial myChangeMaterial in changeMaterials)
            {
                ChangeMaterial myC = myChangeMaterial;
                myC.newMaterial.color = new Color(myC.originColor.r, myC.originColor.g, myC.originColor.b, alpha);
            }
        }

        changeColorJob = null;
    }

    /// <summary>
    /// The equipment swap may have replaced these renderers. So this restores the original colors
    /// at full alpha on the old materials and drops the cache.
    /// </summary>
    private void OnCharacterChangeEquipmentCallback(object sender, System.EventArgs e)
    {
        if (changeColorJob != null)
        {
            changeColorJob.KillJob();
        }

        changeColorJob = null;

        if (_changeMaterials != null)
        {
            foreach(ChangeMaterial myChangeMaterial in _changeMaterials)
            {
                ChangeMaterial myC = myChangeMaterial;
                myC.newMaterial.color = new Color(myC.originColor.r, myC.originColor.g, myC.originColor.b, 1);
            }

            _changeMaterials.Clear();
            _changeMaterials = null;
        }
    }
}
