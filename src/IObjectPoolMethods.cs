/*
 * Contract for pooled objects: setup from loose parameters, Recycle, and a Disposing event.
 */
using System;

public interface IObjectPoolMethods
{
    event EventHandler Disposing;

    void SetupObject(params object[] setupParameters);

    void Recycle();

}
