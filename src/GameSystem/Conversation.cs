/*
 * Ties one balloon_config entry to a character and turns its timing value into a GameEventTrigger
 * whose firings come back through OnTriggerCallback. InitByPrototype stores the config and builds
 * the trigger. Start wires the trigger to the character in single-play mode, and Stop or Release
 * detaches it and drops it. When the trigger fires, the callback checks the cooldown list shared
 * through ConversationManager and, if nothing blocks it, queues this conversation with the
 * manager. The manager later calls TriggerConversation, which broadcasts the event and shows the
 * speech bubble.
 */
using UnityEngine;
using System;

namespace GameSystem
{
    public class Conversation
    {
        private int _id;
        private Character _chara;
        private balloon_config _config;

        /// <summary>
        /// Stays null when the config's timing has no case in CreateConversationTrigger, and Start
        /// and Stop then do nothing.
        /// </summary>
        private GameEventTrigger _trigger;
        public Conversation(Character chara)
        {
            Chara = chara;
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Character Chara
        {
            get { return _chara; }
            set { _chara = value; }
        }

        public balloon_config Config
        {
            get { return _config; }
            set { _config = value; }
        }

        public GameEventTrigger Trigger
        {
            get { return _trigger; }
            set { _trigger = value; }
        }

        /// <summary>
        /// Must run before Start: Start needs Trigger, and the callback and TriggerConversation
        /// read Config.
        /// </summary>
        public void InitByPrototype(balloon_config config)
        {
            Id = config.id;
            Config = config;

            Trigger = CreateConversationTrigger(config);
        }

        public void Start()
        {
            if (Trigger != null)
            {
                Trigger.Chara = Chara;
                Trigger.GameType = GameModeType.Singleplay;

                Trigger.BindEvents();
                Trigger.OnTrigger += OnTriggerCallback;
            }
        }

        public void Stop()
        {
            if (Trigger != null)
            {
                Trigger.UnbindEvents();
                Trigger.OnTrigger -= OnTriggerCallback;
                // Once Trigger is cleared, a later Start does nothing; InitByPrototype must run
                // again to build a new trigger.
                Trigger = null;
            }
        }

        /// <summary>
        /// Any cooldown can block the firing. A group cooldown for a different group blocks. A
        /// conversation cooldown with this id blocks. For grouped configs, a same-group cooldown
        /// blocks unless the timing is battle start, stage start or kill. A conversation cooldown
        /// owned by this character's actor also blocks. Example: with one group cooldown for group
        /// 3, a group 3 KILL line is queued, a group 3 ATTACK line returns, and group 5 or group 0
        /// lines return at the first check.
        /// </summary>
        private void OnTriggerCallback(object sender, EventArgs e)
        {
            for (int i = 0; i < ConversationManager.CoolDowns.CoolDowns.Count; i++)
            {
                CoolDown cd = ConversationManager.CoolDowns.CoolDowns[i];
                if (cd.Type == CoolDownType.ConversationGroup)
                {
                    if (Config.group != cd.Id)
                        return;
                }
                else if (cd.Type == CoolDownType.Conversation)
                {
                    if (cd.Id == Config.id)
                        return;
                }

                if (Config.group > 0)
                {
                    if (Config.timing == (int)ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_BATTLE_START ||
                        Config.timing == (int)ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_STAGE_START ||
                        Config.timing == (int)ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_KILL)
                        continue;

                    if (cd.Type == CoolDownType.ConversationGroup)
                        return;
                }

                if (cd.Type == CoolDownType.Conversation)
                {
                    if (Chara.OwnerActor == cd.Owner)
                        return;
                }
            }

            // This is reached only when no cooldown returned early, so an empty cooldown list
            // queues every firing.
            ConversationManager.AddTriggeredConversation(this);
        }

        /// <summary>
        /// The broadcast goes out even without a character. The bubble is shown only when the owner
        /// actor exists and the content is non-empty.
        /// </summary>
        public void TriggerConversation()
        {
            WelriLix.Util.Notify.NotifyMgr.Broadcast<ConversationEventArg>("game_conversation", new ConversationEventArg(this));

            if (Chara != null && Chara.OwnerActor != null)
            {
                if(Config.content != string.Empty)
                { 
                    if (GameDebug.CheatOpen == 1)
                    {
                        string str = string.Format("{0}\tsays\t{1}:\t{2}", Chara.Name, Id, Config.content);
                        GameLogManager.Instance.AddLog(str, GameLogCatergoryType.Conversation, GameLogLevel.Normal);
                    }

                    // The bubble is keyed by the conversation Id and placed on the owner actor's
                    // transform.
                    WelriLix.Module.Bubble.Module_Bubble.instance.TurnSpeak(Id, Chara.OwnerActor.transform);
                }
            }
        }

        /// <summary>
        /// Timing values with no case return null. HURT and LOW_HP both build a
        /// CharacterDamagedTrigger from timing_arg. The speech, cast and hurt timings pass
        /// timing_arg to their trigger, and the others take no argument.
        /// </summary>
        public static GameEventTrigger CreateConversationTrigger(balloon_config config)
        {
            GameEventTrigger trigger = null;
            switch ((ENUM_BALLOON_TIMING)config.timing)
            {
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_ATTACK:
                    trigger = new CharacterAttackTrigger();
                    break;
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_BATTLE_START:
                    trigger = new BattleStartTrigger();
                    break;
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_DIE:
                    trigger = new FriendDieTrigger();
                    break;
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_ENEMY_SAY:
                    trigger = new EnemyTalkTrigger(config.timing_arg);
                    break;
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_FRIEND_SAY:
                    trigger = new FriendTalkTrigger(config.timing_arg); 
                    break;
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_HURT:
                    trigger = new CharacterDamagedTrigger(config.timing_arg);
                    break;
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_I_SAY:
                    trigger = new CharacterTalkTrigger(config.timing_arg);
                    break;
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_KILL:
                    trigger = new CharacterKillTrigger();
                    break;
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_LOW_HP:
                    trigger = new CharacterDamagedTrigger(config.timing_arg);
                    break;
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_STAGE_START:
                    trigger = new GameStartTrigger();
                    break;
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_ENEMY_CAST:
                    trigger = new EnemyCastSkillTrigger(config.timing_arg);
                    break;
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_FRIEND_CAST:
                    trigger = new FriendCastSkillTrigger(config.timing_arg);
                    break;
                case ENUM_BALLOON_TIMING.ENUM_BALLOON_TIMING_BALLOON_TIMING_I_CAST:
                    trigger = new CharacterCastSkillTrigger(config.timing_arg);
                    break;
            }
            
            return trigger;
        }

        public void Release()
        {
            Stop();
            Trigger = null;
        }
    }
}
