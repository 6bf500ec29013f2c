/*
 * Base class for triggers that watch one game event and raise OnTrigger when it occurs under the
 * configured conditions. Subclasses attach and detach their handler in BindEvents and
 * UnbindEvents, and most of those handlers call CheckBaseCondition before TriggerEvent. Several
 * subclasses read Chara or GameType while binding, so both must be set before BindEvents.
 */
using System;

namespace GameSystem
{


    public abstract class GameEventTrigger
    {
        Character _chara;
        GameModeType _gameType;
        int _stageLevel;

        CheckFightBoss _fightBoss;
        TriggerTimingType _triggerTiming;
        int _paramId;
        
        EventHandler onTrigger;

        protected GameEventTrigger()
        {
        }

        public event EventHandler OnTrigger
        {
            add { onTrigger += value; }
            remove { onTrigger -= value; }
        }

        public Character Chara
        {
            get { return _chara; }
            set { _chara = value; }
        }

        public GameModeType GameType
        {
            get { return _gameType; }
            set { _gameType = value; }
        }

        public TriggerTimingType TriggerTiming
        {
            get { return _triggerTiming; }
            set { _triggerTiming = value; }
        }

        public int StageLevel
        {
            get { return _stageLevel; }
            set { _stageLevel = value; }
        }

        public int ParamId
        {
            get { return _paramId; }
            set { _paramId = value; }
        }
        
        public CheckFightBoss checkFightBoss
        {
            get { return _fightBoss; }
            set { _fightBoss = value; }
        }

        public abstract GameEventTriggerType TriggerType { get; }

        public virtual void BindEvents()
        { }

        public virtual void UnbindEvents()
        { }

        /// <summary>
        /// Raises OnTrigger with this trigger as the sender and null EventArgs; when no handler is
        /// attached nothing happens.
        /// </summary>
        public virtual void TriggerEvent()
        {
            if (onTrigger != null)
                onTrigger(this, null);
        }

        /// <summary>
        /// The checks run in order: a current game mode must exist, GameType must be AnyGameMode or
        /// equal the current mode, StageLevel must be 0 or equal the stage's DisplayLevel, and
        /// checkFightBoss must be Any, or Boss during a boss fight, or any other value outside one.
        /// For example, StageLevel 3 on a stage that shows level 5 returns false.
        /// </summary>
        public virtual bool CheckBaseCondition()
        {
            if (GameRoot.Instance.CurrentGameMode == null)
                return false;
            if (GameType != GameModeType.AnyGameMode && GameRoot.Instance.CurrentGameMode.ModeType != GameType)
                return false;
            if (StageLevel != 0 && StageManager.Instance.CurrentStage.DisplayLevel != StageLevel)
                return false;
            if (checkFightBoss != CheckFightBoss.Any && GameRoot.Instance.CurrentGameMode.IsFightBoss != (checkFightBoss == CheckFightBoss.Boss))
                return false;
            return true;
        }
    }
}
