/*
 * Holds one character's conversations, plus static state shared by every Conversation. That state
 * is the queue of conversations fired in the current batch, an index of all configured
 * conversations by group, the list of played group conversations, and the cooldown collection. A
 * conversation calls AddTriggeredConversation when its trigger fires. The first call in a batch
 * starts a job that waits one frame, and then DoTriggers picks one queued entry by weight, rolls
 * its rate, applies cooldowns and plays it. UpdateByPrototype fills the group index that the pet
 * check in AddTriggeredConversation reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utility.JobSystem;

namespace GameSystem
{
    public class ConversationManager
    {
        /// <summary>
        /// Must be set before AddConversationByPrototype, because each new Conversation takes it as
        /// its character.
        /// </summary>
        private Character _parentChara;
        private List<Conversation> _conversations;

        private static List<Conversation> _triggeredConversations; // All triggered conversation
        private static List<Conversation> _currentConversations; // All found conversation
        private static Dictionary<int, List<Conversation>> _groupConversations; // Group conversations

        /// <summary>
        /// Non-null while a DoTriggers run is pending, so only one job is created per batch.
        /// </summary>
        private static Job triggerJob;

        private static CoolDownCollection _coolDowns;

        public ConversationManager()
        {
        }

        public Character ParentChara
        {
            get { return _parentChara; }
            set { _parentChara = value; }
        }

        public List<Conversation> Conversations
        {
            get
            {
                if (_conversations == null)
                {
                    _conversations = new List<Conversation>();
                }

                return _conversations;
            }
        }

        public static List<Conversation> TriggeredConversations
        {
            get
            {
                if (_triggeredConversations == null)
                {
                    _triggeredConversations = new List<Conversation>();
                }

                return _triggeredConversations;
            }
        }

        public static Dictionary<int, List<Conversation>> GroupConversations
        {
            get
            {
                if (_groupConversations == null)
                {
                    _groupConversations = new Dictionary<int, List<Conversation>>();
                }

                return _groupConversations;
            }
        }

        public static List<Conversation> CurrentConversations
        {
            get
            {
                if (_currentConversations == null)
                {
                    _currentConversations = new List<Conversation>();
                }

                return _currentConversations;
            }
        }

        public static CoolDownCollection CoolDowns
        {
            get
            {
                if (_coolDowns == null)
                {
                    _coolDowns = new CoolDownCollection();
                }

                return _coolDowns;
            }
        }

        /// <summary>
        /// The conversation is registered and started at once, so its trigger, if any, is bound
        /// before this returns.
        /// </summary>
        public Conversation AddConversationByPrototype(balloon_config config)
        {
            Conversation conv = new Conversation(ParentChara);
            conv.InitByPrototype(config);

            Conversations.Add(conv);
            conv.Start();

            return conv;
        }

        /// <summary>
        /// Conversations are stopped before the list is emptied, so their triggers no longer call
        /// back into the static queue.
        /// </summary>
        public void Clear()
        {
            Stop();
            Conversations.Clear();
        }

        public void Start()
        {
            foreach (Conversation conv in Conversations)
            {
                conv.Start();
            }
        }

        public void Stop()
        {
            foreach (Conversation conv in Conversations)
            {
                conv.Stop();
            }
        }

        /// <summary>
        /// Entries built here have no character and no trigger; they only carry Config and Id for
        /// lookups. Configs with group 0 are indexed under key 0 like any other group.
        /// </summary>
        public static void UpdateByPrototype()
        {
            GroupConversations.Clear();

            foreach (balloon_config bConfig in PrototypeStorage.Instance.dict_balloon_config.Values)
            {
                if (!GroupConversations.ContainsKey(bConfig.group))
                {
                    GroupConversations.Add(bConfig.group, new List<Conversation>());
                }
                
                Conversation conv = new Conversation(null);
                conv.Config = bConfig;
                conv.Id = bConfig.id;

                GroupConversations[bConfig.group].Add(conv);
            }
        }

        /// <summary>
        /// Rejects the conversation when its condition string fails. For grouped configs it also
        /// rejects when any config in the same group has the pet caster type and no pets exist. For
        /// example, a pet line in group 4 blocks every group 4 line while Pets.Count is 0.
        /// conv.Chara is dereferenced on this path.
        /// </summary>
        public static void AddTriggeredConversation(Conversation conv)
        {
            if (!DataGetHelper.CheckConditionString(conv.Config.condition))
            {
                return;
            }

            if (conv.Config.group > 0)
            {
                ConversationManager cm = conv.Chara.ConversationMgr;

                if (cm != null)
                {
                    if (GroupConversations.ContainsKey(conv.Config.group))
                    {
                        List<Conversation> convs = GroupConversations[conv.Config.group];
                        if (convs != null)
                        {
                            for (int i = 0; i < convs.Count; i++)
                            {
                                if (convs[i].Config.caster_type == (int)CommonCharacterType.COMMON_CHARACTER_TYPE_PET
                                    && ActorManager.Instance.Pets.Count == 0)
                                    return;
                            }
                        }
                    }
                }
            }

            // There is no duplicate check, so a conversation fired twice before the job runs is
            // queued twice and its weight counts twice.
            TriggeredConversations.Add(conv);

            if (triggerJob == null)
            {
                triggerJob = Job.Make(TriggerJob());
            }
        }

        static IEnumerator TriggerJob()
        {
            // Waiting one frame lets every trigger that fires in the same frame join the queue
            // before one is chosen.
            yield return null;

            DoTriggers();
        }

        /// <summary>
        /// Weighted pick over the queue. Example: weights 1 and 3 give a sum of 4; rnd 2.5 passes
        /// the running total 1, then falls below 4, so the second entry is chosen. If every weight
        /// is 0, rnd is 0, no entry satisfies rnd &lt; 0, and nothing plays.
        /// </summary>
        static void DoTriggers()
        {
            float sumWeight = 0f;

            for (int i = 0; i < TriggeredConversations.Count; i++)
            {
                sumWeight += TriggeredConversations[i].Config.weight;
            }

            float rnd = UnityEngine.Random.Range(0f, sumWeight);
            float currentWeight = 0f;

            Conversation myConv = null;

            for (int i = 0; i < TriggeredConversations.Count; i++)
            {
                currentWeight += TriggeredConversations[i].Config.weight;
                if (rnd < currentWeight)
                {
                    myConv = TriggeredConversations[i];
                    break;
                }
            }

            // The queue and job handle are reset before playing, so a firing caused during
            // TriggerConversation starts a fresh batch.
            TriggeredConversations.Clear();
            triggerJob = null;

            if (myConv != null)
            {
                // rate acts as a probability: rate 0.3 plays in about three of ten picks, and
                // otherwise the whole batch is dropped.
                rnd = UnityEngine.Random.Range(0f, 1f);
                if (rnd < myConv.Config.rate)
                {
                    DoCooldown(myConv);
                    myConv.TriggerConversation();

                    if (myConv.Config.group_duration > 0f)
                    {
                        CurrentConversations.Add(myConv);
                    }
                }
            }
        }

        /// <summary>
        /// Sets up to two cooldowns. A group cooldown lasting group_duration is added when both
        /// group and group_duration are positive. A per-conversation cooldown tied to the owner
        /// actor is added when duration + cooldown is positive, and it lasts delay + duration +
        /// cooldown; delay 1, duration 2 and cooldown 5 give 8. The second cooldown needs
        /// conv.Chara.
        /// </summary>
        public static void DoCooldown(Conversation conv)
        {
            if (conv.Config.group_duration > 0f && conv.Config.group > 0)
            {
                CoolDowns.AddCoolDown(CoolDownType.ConversationGroup, conv.Config.group,
                    conv.Config.group_duration, null);
            }

            if (conv.Config.duration + conv.Config.cooldown > 0f)
            {
                CoolDowns.AddCoolDown(CoolDownType.Conversation, conv.Id, conv.Config.delay +
                    conv.Config.duration + conv.Config.cooldown, conv.Chara.OwnerActor);
            }
        }

        public void Release()
        {
            foreach (Conversation conv in Conversations)
            {
                conv.Release();
            }

            Conversations.Clear();
        }
    }

    /// <summary>
    /// Payload of the game_conversation broadcast sent by Conversation.TriggerConversation.
    /// </summary>
    public class ConversationEventArg : EventArgs
    {
        private Conversation _conversation;

        public ConversationEventArg(Conversation conv)
        {
            _conversation = conv;
        }

        public Conversation conversation
        {
            get { return _conversation; }
        }
    }
}
