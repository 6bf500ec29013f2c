using UnityEngine;

/// <summary>
/// A renderer's material whose colour an effect changes, with the colour to put back.
/// </summary>
public class ChangeMaterial
{
    public Material newMaterial;
    public Color originColor;
}
