/*
 * Contract pairing registration and unregistration of game event handlers.
 */
using UnityEngine;

public interface IGameNotifyHandler
{
    void RegisterGameEvents();
    void UnRegisterGameEvents();
}
