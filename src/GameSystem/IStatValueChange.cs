/*
 * Internal contract exposing an OnValueChange event with plain EventArgs.
 */
using System;

namespace GameSystem
{
    internal interface IStatValueChange
    {
        event EventHandler OnValueChange;
    }
}
