/*
 * Holds single-play progress: the stage id, the stage level and the number of monsters killed in
 * the current level.
 */
using UnityEngine;

public class SingleplayStatus
{
	private int _monsterKilled = 0;

	private int  _stageId;

	private int _stageLevel = 1;

	public int StageLevel
	{
		get{
			// The stage level never reads below 1: zero or negative values become 1, e.g.
			// assigning -3 stores and returns 1.
			if(_stageLevel <= 0)
				_stageLevel = 1;
			return _stageLevel;
		}
		set{
			if(_stageLevel != value)
			{
				_stageLevel = value;

				if(_stageLevel <= 0)
					_stageLevel = 1;
			}
		}
	}

	public int StageId
	{
		get{
			return _stageId;
		}
		set{
			if(_stageId != value)
			{
				_stageId = value;
			}
		}
	}

	public int LevelMonsterKilled
	{
		get{
			return _monsterKilled;
		}
		set{
			_monsterKilled = value;
		}
	}

}
