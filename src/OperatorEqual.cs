/*
 * Comparison that is true when two ints or two floats are exactly equal; reports
 * OperatorType.Equal.
 */
using UnityEngine;

public class OperatorEqual : OperatorBase
{
    public override OperatorType Type
    {
        get
        {
            return OperatorType.Equal;
        }
    }

    public override bool Operate(float v1, float v2)
    {
        return v1 == v2;
    }

    public override bool Operate(int v1, int v2)
    {
        return v1 == v2;
    }
}
