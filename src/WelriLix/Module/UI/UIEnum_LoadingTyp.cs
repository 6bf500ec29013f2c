namespace WelriLix.Module.UI
{
    /// <summary>
    /// What the loading panel shows progress for: the server's data or the client's own loading.
    /// </summary>
    public enum UIEnum_LoadingTyp
    {
        FromServer = 0,
        FromClient = 1,
    }
}
