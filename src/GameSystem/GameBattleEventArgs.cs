namespace GameSystem
{
    using System;
    using UnityEngine;

    /// <summary>
    /// When the battle is over, this class is used to carry some data about battle result.
    /// </summary>
    public class GameBattleEventArgs : EventArgs
    {
        public GameBattleEventArgs (int stageId, BattleResultType result, bool isBoss)
        { 
			// Result and StageId keep public setters, so handlers can change them after
			// construction; IsBoss is fixed once set here.
			Result = result;
			StageId = stageId;
			IsBoss = isBoss;
        }

		private BattleResultType _battleResult;
		public BattleResultType Result {
			get { return _battleResult; }
			set { _battleResult = value; }
		}

		private int _stageId;
		public int StageId {
			get { return _stageId; }
			set { _stageId = value; }
		}

		private bool _isBoss;
		public bool IsBoss {
			get { return _isBoss; }
			private set { _isBoss = value;}
		}
    }
}
