/*
 * Internal contract exposing an OnCurrentValueChange event with plain EventArgs.
 */
using System;

namespace GameSystem
{
    internal interface IStatCurrentValueChange
    {
        event EventHandler OnCurrentValueChange;
    }
}
