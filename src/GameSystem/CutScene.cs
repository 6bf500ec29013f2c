/*
 * Represents one cutscene_config entry with up to two triggers: a Beginning trigger built from
 * begin_timing and a Conversation trigger built from timing. When either fires, its callback skips
 * the cutscene if the player's cutscene info already lists it or its condition fails. Otherwise it
 * starts the cutscene or the scenario through the cutscene module and unbinds that trigger.
 * Module_Cutscene_Complete resumes the game, reports completion once and unbinds everything.
 * InitByPrototype must run before Init, since BindEvents reads CutSceneConfig.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameSystem
{
    public class CutScene : WelriLix.Module.Cutscene.ICutscneTrigger
    {
        private int _id;
        private string _description;
        private cutscene_config _config;

        /// <summary>
        /// Keyed by timing type, so each cutscene holds at most one trigger of each kind.
        /// </summary>
        private Dictionary<TriggerTimingType, GameEventTrigger> _eventTriggers;

        private CutSceneStateType _state;

        public CutScene()
        {
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public cutscene_config CutSceneConfig
        {
            get { return _config; }
            set { _config = value; }
        }

        public CutSceneStateType State
        {
            get { return _state; }
            set { _state = value; }
        }

        public ENUM_CUTSCENE_TIMING Timing
        {
            get { return (ENUM_CUTSCENE_TIMING)(CutSceneConfig.timing); }
        }

        public Dictionary<TriggerTimingType, GameEventTrigger> Triggers
        {
            get
            {
                if (_eventTriggers == null)
                {
                    _eventTriggers = new Dictionary<TriggerTimingType, GameEventTrigger>();
                }

                return _eventTriggers;
            }
        }

        public void Release()
        {
            UnbindEvents();
        }

        /// <summary>
        /// Clearing first lets BindEvents run again without Dictionary.Add throwing on keys that
        /// already exist.
        /// </summary>
        public void BindEvents()
        {
            Triggers.Clear();
            
             GameEventTrigger beginning = CreateCutSceneTrigger(CutSceneConfig, TriggerTimingType.Beginning);
            AddTrigger(TriggerTimingType.Beginning, beginning);
            
            GameEventTrigger conversation = CreateCutSceneTrigger(CutSceneConfig, TriggerTimingType.Conversation);
            AddTrigger(TriggerTimingType.Conversation, conversation);
        }

        public void AddTrigger(TriggerTimingType timingType, GameEventTrigger trigger)
        {
            // A STORY timing or an unmatched value yields null and is skipped, so Triggers may
            // hold zero, one or two entries.
            if (trigger == null) return;

            Triggers.Add(timingType, trigger);
            trigger.BindEvents();

            switch (timingType)
            {
                case TriggerTimingType.Beginning:
                    trigger.OnTrigger += OnTriggerBeginningCallback;
                    break;
                case TriggerTimingType.Conversation:
                    trigger.OnTrigger += OnTriggerConversationCallback;
                    break;
            }
        }

        /// <summary>
        /// Returns early when the player's saved cutscene info lists this id, so a cutscene already
        /// recorded is never started from its triggers.
        /// </summary>
        private void OnTriggerBeginningCallback(object sender, EventArgs e)
        {
            foreach (cutscene_info info in DataStorage.Instance.my_cutscene_info_arr)
            {
                if (info.cutscene_id == CutSceneConfig.id)
                {
                    return;
                }
            }
            
            if (DataGetHelper.CheckConditionString(CutSceneConfig.condition))
            {
                //trigger cutscene...
                State = CutSceneStateType.Begin;
                BeginCutScene();
            }
        }

        /// <summary>
        /// Same seen-check and condition as the Beginning callback, but it plays the scenario,
        /// which pauses the game.
        /// </summary>
        private void OnTriggerConversationCallback(object sender, EventArgs e)
        {
            foreach (cutscene_info info in DataStorage.Instance.my_cutscene_info_arr)
            {
                if (info.cutscene_id == CutSceneConfig.id)
                {
                    return;
                }
            }

            if (DataGetHelper.CheckConditionString(CutSceneConfig.condition))
            {
                //trigger cutscene...
                State = CutSceneStateType.Conversation;
                PlayConversation();
            }
        }

        public GameEventTrigger GetTrigger(TriggerTimingType timing)
        {
            if (Triggers.ContainsKey(timing))
            {
                return Triggers[timing];
            }

            return null;
        }

        /// <summary>
        /// UnbindEvent does not change Triggers, so looping over Keys while calling it is allowed;
        /// the dictionary is cleared afterwards.
        /// </summary>
        public void UnbindEvents()
        {
            foreach (TriggerTimingType timing in Triggers.Keys)
            {
                UnbindEvent(timing);
            }

            Triggers.Clear();
        }

        /// <summary>
        /// The trigger stays in Triggers after this call; only its event bindings are undone.
        /// </summary>
        public void UnbindEvent(TriggerTimingType timingType)
        {
            GameEventTrigger trigger = GetTrigger(timingType);
            if (trigger != null)
            {
                trigger.OnTrigger -= OnTriggerConversationCallback;
                
                trigger.UnbindEvents();
            }
        }

        #region Static Method
        /// <summary>
        /// The timing type selects the config field to read: begin_timing for Beginning, timing for
        /// Conversation. STORY and unmatched values return null. BOSS_FAILED builds a
        /// CharacterDieTrigger with checkFightBoss set to Boss. Each trigger that is built is
        /// tagged with its timing type and single-play mode.
        /// </summary>
        public static GameEventTrigger CreateCutSceneTrigger(cutscene_config config, TriggerTimingType timingType)
        {
            GameEventTrigger trigger = null;
            ENUM_CUTSCENE_TIMING timing = default(ENUM_CUTSCENE_TIMING);

            switch (timingType)
            {
                case TriggerTimingType.Beginning:
                    timing = (ENUM_CUTSCENE_TIMING)config.begin_timing;
                    break;
                case TriggerTimingType.Conversation:
                    timing = (ENUM_CUTSCENE_TIMING)config.timing;
                    break;
            }

            switch (timing)
            {
                case ENUM_CUTSCENE_TIMING.ENUM_CUTSCENE_TIMING_CUTSCENE_TIMING_BOSS_CLEAR:
                    trigger = new LevelCompleteTrigger();
                    break;
                case ENUM_CUTSCENE_TIMING.ENUM_CUTSCENE_TIMING_CUTSCENE_TIMING_BOSS_FAILED:
                    trigger = new CharacterDieTrigger();
                    trigger.checkFightBoss = CheckFightBoss.Boss;
                    break;
                case ENUM_CUTSCENE_TIMING.ENUM_CUTSCENE_TIMING_CUTSCENE_TIMING_BOSS_START:
                    trigger = new BossFightStartTrigger();
                    break;
                case ENUM_CUTSCENE_TIMING.ENUM_CUTSCENE_TIMING_CUTSCENE_TIMING_BOSS_CHALLENGE:
                    trigger = new BossFightChallengeTrigger();
                    break;
                case ENUM_CUTSCENE_TIMING.ENUM_CUTSCENE_TIMING_CUTSCENE_TIMING_START:
                    trigger = new LevelCutSceneTrigger();
                    break;
                case ENUM_CUTSCENE_TIMING.ENUM_CUTSCENE_TIMING_CUTSCENE_TIMING_STORY:
                    break;
            }

            if (trigger != null)
            {
                trigger.TriggerTiming = timingType;
                trigger.GameType = GameModeType.Singleplay;
            }

            return trigger;
        }
        #endregion

        /// <summary>
        /// Registers this object with the cutscene module and starts cutscene Id. The Beginning
        /// trigger is then unbound so it cannot start the cutscene again.
        /// </summary>
        public void BeginCutScene()
        {
            Debug.Log("1:BeginCutScene:" + this.Id.ToString());

            WelriLix.Module.Cutscene.Module_Cutscene.instance.RegistTrigger(this);
            WelriLix.Module.Cutscene.Module_Cutscene.instance.StartCutscene(this.Id);
            UnbindEvent(TriggerTimingType.Beginning);

            BattleManager.Instance.ShowOfflineResult = false;
        }

        public void PlayConversation()
        {
            UnityEngine.Debug.Log("2:PlayConversation:" + this.Id.ToString());

            // The pause is lifted in Module_Cutscene_Complete.
            GameRoot.Instance.singlePlayMode.GamePause();
            WelriLix.Module.Cutscene.Module_Cutscene.instance.StartScenario(this.Id);
            UnbindEvent(TriggerTimingType.Conversation);

            BattleManager.Instance.ShowOfflineResult = false;
        }

        private void OnEnd()
        {
            // Only the first completion is sent through Protocol_character.CutsceneComplete; later
            // calls find State already set to End.
            if (State != CutSceneStateType.End)
            {
                Protocol_character.CutsceneComplete(Id);
            }
            
            State = CutSceneStateType.End;

            UnbindEvents();
        }

        public void InitByPrototype(cutscene_config config)
        {
            Id = config.id;
            CutSceneConfig = config;
            Description = config.description;
        }

        /// <summary>
        /// Must follow InitByPrototype, because binding reads the config's timing fields.
        /// </summary>
        public void Init()
        {
            BindEvents();
        }

#region Cutscene Module Call
        /// <summary>
        /// Resumes the game before finalising; OnEnd then reports completion and unbinds all
        /// triggers.
        /// </summary>
        public void Module_Cutscene_Complete()
        {
            GameRoot.Instance.singlePlayMode.GameResume();
            OnEnd();
        }
#endregion
    }
}
