/*
 * Provides button handlers that switch the game into solo or team PVP arena mode by queuing the
 * arena as the next mode and ending the current one.
 */
using UnityEngine;
using GameSystem;

public class TestPVPButton : MonoBehaviour
{

    public void OnClickTestPVP()
    {
        // Clicking while already in the arena does nothing.
        if (GameSystem.GameRoot.Instance.CurrentGameMode == GameSystem.GameRoot.Instance.pvpArenaMode)
            return;
        // Proceeds only when no other mode switch is queued, so a second click or a pending switch
        // is not overwritten.
        if (GameSystem.GameRoot.Instance.NextGameMode == null || GameSystem.GameRoot.Instance.NextGameMode == GameSystem.GameRoot.Instance.CurrentGameMode)
        {
            GameSystem.GameRoot.Instance.NextGameMode = GameSystem.GameModePVPArena.Instance;
            GameSystem.GameModePVPArena.Instance.PVPMode = PVPModeType.Solo;
            GameSystem.GameRoot.Instance.CurrentGameMode.GameEnd();
        }
    }

    public void OnClickTest2V2()
    {
        if (GameSystem.GameRoot.Instance.CurrentGameMode == GameSystem.GameRoot.Instance.pvpArenaMode)
            return;
        if (GameSystem.GameRoot.Instance.NextGameMode == null || GameSystem.GameRoot.Instance.NextGameMode == GameSystem.GameRoot.Instance.CurrentGameMode)
        {
            GameSystem.GameRoot.Instance.NextGameMode = GameSystem.GameModePVPArena.Instance;
            GameSystem.GameModePVPArena.Instance.PVPMode = PVPModeType.Team;
            GameSystem.GameRoot.Instance.CurrentGameMode.GameEnd();
        }
    }
}
