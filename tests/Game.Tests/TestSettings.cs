using System.Runtime.CompilerServices;

static class TestSettings
{
    /// <summary>No test reaches the fixed server address in the code: the game points at this machine from the start.</summary>
    [ModuleInitializer]
    internal static void PointAtThisMachine()
    {
        ProtocolManager.baseUrl = "http://127.0.0.1:9/";
    }
}
