namespace GameSystem
{
    using System;
    using UnityEngine;

	/// <summary>
	/// This class are separate with <see cref="GameModeEventArgs"/>.
	/// It focuses on distinguish the game mode change.
	/// </summary>
    public class GameModeChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Both modes are fixed at construction, so every handler sees the same pair of previous
        /// and new mode.
        /// </summary>
        public GameModeChangeEventArgs(GameModeType last, GameModeType current) { 
			LastGameMode = last;
			NewGameMode = current;
        }

		private GameModeType _lastGameMode;
		public GameModeType LastGameMode {
			get { return _lastGameMode; }
			private set { _lastGameMode = value; }
		}

		private GameModeType _newGameMode;
		public GameModeType NewGameMode {
			get { return _newGameMode; }
			private set { _newGameMode = value; }
		}
	}
}
