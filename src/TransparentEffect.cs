/*
 * Fades an object's renderers as the player comes within distance, and restores their colors once
 * the player leaves. Start clones every renderer material that has _Color, so fading does not
 * touch shared materials, and records the original colors. The first renderer found decides
 * whether the check runs at all.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class TransparentEffect : MonoBehaviour
{
    public float distance = 2f;

    private bool bTransparent;

    private Renderer objRenderer;
    List<ChangeMaterial> changeMaterials = new List<ChangeMaterial>();

    void Start()
    {
        Renderer[] rendererList = gameObject.GetComponentsInChildren<Renderer>();
        foreach (var obj in rendererList)
        {
            if (obj != null)
            {
                if (objRenderer == null)
                {
                    objRenderer = obj;
                }

                ChangeMaterial newchangeMaterial = new ChangeMaterial();
                if (obj.material.HasProperty("_Color"))
                {
                    newchangeMaterial.originColor = obj.material.color;
                    Material objMaterial = GameObject.Instantiate(obj.material) as Material;
                    obj.material = objMaterial;
                    newchangeMaterial.newMaterial = obj.material;
                    changeMaterials.Add(newchangeMaterial);
                }
            }
        }
        bTransparent = false;
    }

    void FixedUpdate()
    {
        // Off-screen objects are skipped and keep their last alpha until they become visible
        // again.
        if (objRenderer == null || !objRenderer.isVisible)
        {
            return;
        }

        GameSystem.Character player = GameSystem.ActorManager.Instance.player;
        if (player != null && player.OwnerActor != null)
        {
            float distancePlayer = Vector3.Distance(player.OwnerActor.transform.position, transform.position);
            if (distancePlayer < distance)
            {
                doTransparent(distancePlayer);
            }
            else
            {
                // Restores only once, on the first check after the player leaves the range.
                if (bTransparent)
                {
                    restore();
                }
            }
        }
    }

    void doTransparent(float d)
    {
        bTransparent = true;

        foreach (ChangeMaterial myChangeMaterial in changeMaterials)
        {
            // Alpha grows with distance: with distance 2, a player 0.5 away gives 0.25 and one 1.9
            // away gives 0.95. RGB keeps the material's current color.
            Color newColor = new Color(myChangeMaterial.newMaterial.color.r, myChangeMaterial.newMaterial.color.g, myChangeMaterial.newMaterial.color.b, d / distance);
            myChangeMaterial.newMaterial.color = newColor;
        }
    }

    void restore()
    {
        bTransparent = false;

        foreach (ChangeMaterial myChangeMaterial in changeMaterials)
        {
            myChangeMaterial.newMaterial.color = myChangeMaterial.originColor;
        }
    }
}
