/*
 * Comparison rule that each subclass applies to ints and floats.
 */
using UnityEngine;

public abstract class OperatorBase
{
    public abstract OperatorType Type
    {
        get;
    }

    public abstract bool Operate(int v1, int v2);

    public abstract bool Operate(float v1, float v2);
}
