/*
 * Maps HelpPointType values to scene Transforms. The serialized Points list is the source and is
 * padded to five empty slots. The HelpPoints dictionary is built from it on first access, with
 * slot i becoming type i + 1. After that, add, get and remove work only on the dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HelpPoint
{
    private Transform _point;
    private HelpPointType _pointType;

    public Transform Point
    {
        get { return _point; }
        set { _point = value; }
    }

    public HelpPointType PointType
    {
        get { return _pointType; }
        set { _pointType = value; }
    }
}

[Serializable]
public class HelpPointCollection
{
    [SerializeField]
    private List<Transform> _points;
    private Dictionary<HelpPointType, HelpPoint> _helpPoints;

    public List<Transform> Points
    {
        get
        {
            if (_points == null)
            {
                _points = new List<Transform>();
            }

            if (_points.Count == 0)
            {
                // An empty list is padded to five null slots, so the dictionary built from it gets
                // at least five types.
                for (int i = 0; i < 5; i++)
                {
                    _points.Add(null);
                }
            }

            return _points;
        }
    }

    public Dictionary<HelpPointType, HelpPoint> HelpPoints
    {
        get
        {
            if (_helpPoints == null)
            {
                // Assigned before the loop because AddHelpPoint calls back into this getter.
                // Filling a local dictionary first would make the getter recurse without end.
                _helpPoints = new Dictionary<HelpPointType, HelpPoint>();

                for (int i = 0; i < Points.Count; i++)
                {
                    // Slot index maps to type by adding one: for example, Points[0] becomes type 1
                    // and Points[4] becomes type 5.
                    AddHelpPoint((HelpPointType) (i + 1), Points[i]);
                }
            }

            return _helpPoints;
        }
    }

    public void AddHelpPoint(HelpPointType type, Transform pt)
    {
        // GetHelpPoint creates and registers an entry that is missing, so this method only sets
        // the Transform and never adds a second entry for the same type.
        HelpPoint point = GetHelpPoint(type);
        point.Point = pt;
    }

    public void AddHelpPoint(HelpPoint pt)
    {
        if (HelpPoints.ContainsKey(pt.PointType))
        {
            // An existing entry for the type is replaced by the new object.
            HelpPoints[pt.PointType] = pt;
        }
        else
        {
            HelpPoints.Add(pt.PointType, pt);
        }
    }

    public void RemoveHelpPoint(HelpPointType type)
    {
        if (HelpPoints.ContainsKey(type))
        {
            HelpPoints.Remove(type);
        }
    }

    public HelpPoint GetHelpPoint(HelpPointType type)
    {
        if (HelpPoints.ContainsKey(type))
            return HelpPoints[type];

        HelpPoint point = new HelpPoint();
        point.PointType = type;
        AddHelpPoint(point);

        return point;
    }
}
