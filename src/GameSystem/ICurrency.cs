/*
 * Contract for a currency with an id, name, integer value and icon, plus a value-change event.
 */
using System;
using UnityEngine;

namespace GameSystem
{
    public interface ICurrency
    {
        int Id { get; set; }

        string Name { get; set; }

        int Value { get; set; }

        Sprite Icon { get; set; }

        event EventHandler<CurrentChangeEventArgs> OnValueChange;
    }
}
