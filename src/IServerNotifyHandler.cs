/// <summary>
/// Contract pairing registration and unregistration of server event handlers.
/// </summary>
public interface IServerNotifyHandler
{
    void RegisterServerEvents();
    void UnRegisterServerEvents();
}
