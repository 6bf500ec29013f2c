/*
 * Comparison that is true when the first value is at least the second, for ints or floats; reports
 * OperatorType.GreaterEqual.
 */
using UnityEngine;

public class OperatorGreaterEqual : OperatorBase
{
    public override OperatorType Type
    {
        get
        {
            return OperatorType.GreaterEqual;
        }
    }

    public override bool Operate(float v1, float v2)
    {
        return v1 >= v2;
    }

    public override bool Operate(int v1, int v2)
    {
        return v1 >= v2;
    }
}
