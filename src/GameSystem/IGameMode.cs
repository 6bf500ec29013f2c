/*
 * Contract for a game mode with a name and a read-only mode type. It has four lifecycle methods
 * alongside four EventHandler events, methods to register and unregister events, and toggles for
 * enemy spawning and enabling.
 */
using System;

namespace GameSystem
{
    public interface IGameMode
    {
        string Name { get; set; }

        GameModeType ModeType { get; }

        event EventHandler OnGameEnd;
        event EventHandler OnGameStart;
        event EventHandler OnGameOver;
        event EventHandler OnGameModeOver;

        void StartGame();

        void GameOver();

        void GameEnd();

        void GameModeOver();

        void RegisterEvents();

        void UnRegisterEvents();

        void SetSpawnEnemy(bool flag);

        void SetEnable(bool flag);
    }
}
