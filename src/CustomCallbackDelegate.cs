/// <summary>
/// Extra callback run after a protocol's rep_ handler, on success or failure (ProtocolManager.SetHttpCallback).
/// </summary>
public delegate void CustomCallbackDelegate();
