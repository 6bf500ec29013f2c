/*
 * Event data that carries a character state, set once at construction and read-only afterwards.
 */
namespace GameSystem
{
	using System;
	using Utility;
	using UnityEngine;

	public class CharacterStateEventArg : EventArgs
	{
		private CharacterState _charaState;

		public CharacterStateEventArg(CharacterState state)
		{
			_charaState = state;
		}

		public CharacterState CharaState { get { return _charaState; } }
	}
}
