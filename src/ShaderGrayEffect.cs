/*
 * Copies the Image's material in Start, so edits do not reach other images sharing it. On every
 * fixed step it then writes the public radius and center values into that copy, with the radius
 * written only when the shader has that property.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShaderGrayEffect : MonoBehaviour 
{
    public float radius;
    public float centerX;
    public float centerY;

    public Material objMaterial;

    void Start()
    {
        Image iconimage = gameObject.GetComponent<Image>();

        if (iconimage != null)
        {
            objMaterial = GameObject.Instantiate(iconimage.material ) as Material;
            iconimage.material = objMaterial;
        }
    }

	void FixedUpdate () 
	{
        if (objMaterial != null)
        {
            if (objMaterial.HasProperty("_Radius"))
            {
                objMaterial.SetFloat("_Radius", radius);
            }
            objMaterial.SetFloat("CenterX", centerX);
            objMaterial.SetFloat("CenterY", centerY);
        }
	}
}
