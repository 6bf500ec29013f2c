/*
 * Contract pairing registration and unregistration of UI event handlers.
 */
using UnityEngine;

public interface IUINotifyHandler
{
    void RegisterUIEvents();
    void UnRegisterUIEvents();
}
