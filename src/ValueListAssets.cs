/*
 * Stores an asset's parameters in six serialized lists, one per value type, addressed by index.
 * Every getter goes through Get, which returns the type's default for an index outside its list,
 * and every setter through Set, which pads the list with defaults up to the index. CopyFrom copies
 * the base fields and then, only when the source is also a ValueListAssets, replaces each list
 * with a new copy of the source's.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An asset whose settings are kept as indexed lists, one per value kind (int, float, name,
/// Vector3, prefab, bool). Reading an index that was never set gives the kind's default; setting
/// one grows its list.
/// </summary>
[Serializable]
public class ValueListAssets : BaseDatabaseAsset
{
    [SerializeField]
    private List<int> _valuesInt = new List<int>();
    [SerializeField]
    private List<float> _valuesFloat = new List<float>();
    [SerializeField]
    private List<string> _valuesName = new List<string>();
    [SerializeField]
    private List<Vector3> _valuesVector3 = new List<Vector3>();
    [SerializeField]
    private List<GameObject> _valuesPrefab = new List<GameObject>();
    [SerializeField]
    private List<bool> _valuesBool = new List<bool>();

    public List<float> ValuesFloat
    {
        get { return _valuesFloat; }
    }

    /// <summary>
    /// Negative or too-large indexes read as the default: 0, 0f, false, Vector3.zero, or null for
    /// names and prefabs.
    /// </summary>
    static V Get<V>(List<V> list, int index)
    {
        if (index >= 0 && index < list.Count)
        {
            return list[index];
        }
        return default(V);
    }

    /// <summary>
    /// Pads with defaults first, so setting index 3 on an empty list gives [d, d, d, value]; a
    /// negative index adds nothing and then throws at list[index].
    /// </summary>
    static void Set<V>(List<V> list, int index, V value)
    {
        while (list.Count <= index)
        {
            list.Add(default(V));
        }
        list[index] = value;
    }

    public int GetParamInt(int index) { return Get(_valuesInt, index); }
    public float GetParamFloat(int index) { return Get(_valuesFloat, index); }
    public string GetParamName(int index) { return Get(_valuesName, index); }
    public Vector3 GetParamVector3(int index) { return Get(_valuesVector3, index); }
    public GameObject GetParamPrefab(int index) { return Get(_valuesPrefab, index); }
    public bool GetParamBool(int index) { return Get(_valuesBool, index); }

    public void SetParamInt(int index, int value) { Set(_valuesInt, index, value); }
    public void SetParamFloat(int index, float value) { Set(_valuesFloat, index, value); }
    public void SetParamName(int index, string value) { Set(_valuesName, index, value); }
    public void SetParamVector3(int index, Vector3 value) { Set(_valuesVector3, index, value); }
    public void SetParamPrefab(int index, GameObject value) { Set(_valuesPrefab, index, value); }
    public void SetParamBool(int index, bool value) { Set(_valuesBool, index, value); }

    public override void CopyFrom(BaseDatabaseAsset asset)
    {
        base.CopyFrom(asset);
        ValueListAssets other = asset as ValueListAssets;
        if (other != null)
        {
            // New lists, so later adds or removals on either asset's lists leave the other's
            // untouched; prefab entries still refer to the same objects.
            _valuesInt = new List<int>(other._valuesInt);
            _valuesFloat = new List<float>(other._valuesFloat);
            _valuesName = new List<string>(other._valuesName);
            _valuesVector3 = new List<Vector3>(other._valuesVector3);
            _valuesPrefab = new List<GameObject>(other._valuesPrefab);
            _valuesBool = new List<bool>(other._valuesBool);
        }
    }
}
