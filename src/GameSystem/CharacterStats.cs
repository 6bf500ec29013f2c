/*
 * Builds a character's stats from its CharacterDatabase entry and keeps them tied to the character
 * level. ConfigurateStats creates each configured attribute, sets its base value, level scaler and
 * linkers, then fills Health. Changing CharacterLevel rescales every stat and refills vitals. When
 * IsSendEvent is on, it also reports a before-and-after snapshot through OnCharacterLevelUp and,
 * for the local player, through a global broadcast.
 */
using System;
using WelriLix.Util.Notify;
using UnityEngine;

namespace GameSystem
{
    public class CharacterStats : ActorStatsCollection
    {
        protected int _characterLevel = 1;

        protected CharacterClassType _classType;

        public event EventHandler<LevelUpEventArgs> OnCharacterLevelUp;

        public CharacterStats() { }

        public CharacterClassType ClassType
        {
            get { return _classType; }
            set { _classType = value; }
        }

        /// <summary>
        /// Before data is captured before anything changes, and after data once power has been
        /// recomputed, so listeners see the difference a level change made. Levels below 1 are
        /// stored as 1. Vitals are refilled to maximum; a vital whose maximum is 0 or less first
        /// has its linkers and modifiers cleared and recomputed.
        /// </summary>
        public virtual int CharacterLevel
        {
            get { return _characterLevel; }
            set
            {
                if (_characterLevel != value)
                {
                    LevelUpEventArgs args = new LevelUpEventArgs();
                    if (IsSendEvent)
                    {
                        args.MakeBeforeData(Parent);
                    }
                    _characterLevel = value;
                    if (_characterLevel < 1)
                    {
                        _characterLevel = 1;
                    }
                    foreach (ActorAttribute attr in Stats.Values)
                    {
                        attr.ScaleStat(value);
                    }
                    foreach (ActorAttribute attr in Stats.Values)
                    {
                        var vital = attr as ActorVital;
                        if (vital != null)
                        {
                            if (vital.StatValue <= 0)
                            {
                                vital.ClearLinkers();
                                vital.ClearModifier();
                                vital.UpdateLinkers();
                                vital.UpdateModifiers();
                            }
                            vital.SetToMax();
                        }
                    }
                    if (Parent != null)
                    {
                        Parent.UpdatePower();
                    }

                    if (IsSendEvent)
                    {
                        args.MakeAfterData(Parent);
                        var player = Parent as Player;
                        // Only the local player's level changes go out on the global channel;
                        // other characters raise just the instance event.
                        if (player != null && PlayerManager.Instance != null && player.PlayerUID == PlayerManager.Instance.player.PlayerUID)
                        {
                            NotifyMgr.Broadcast<LevelUpEventArgs>("game_player_levelup", args);
                        }
                        if (OnCharacterLevelUp != null)
                        {
                            OnCharacterLevelUp(this, args);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the id is unchanged, so repeated calls with the same id don't rebuild;
        /// Recycle resets Id to 0 so a reused collection reloads.
        /// </summary>
        public virtual void ConfigurateStats(int id)
        {
            if (Id == id)
            {
                return;
            }

            Id = id;

            ConfigurateStats();
        }

        /// <summary>
        /// Entries with None or out-of-range types are skipped. Stats are created or reused by
        /// type, so running this again updates them in place. The level scaler is built from its
        /// asset type, tied to this character's id and applied at the current level before linkers
        /// are attached. Each stat's linkers are recomputed once, after all of them are added.
        /// </summary>
        public override void ConfigurateStats()
        {
            base.ConfigurateStats();
            CharacterAsset chara = CharacterDatabase.Instance.GetById(Id);
            if (chara == null)
            {
                Debug.LogError("Character data not found! Id: " + Id);
                return;
            }
            GameDebug.BeginSample("CharacterStats.ConfigurateStats");
            ActorAttribute attr = null;
            AttributeAsset statConfig = null;
            StatLinkerAsset linkerConfig = null;
            ActorStatLinker linker = null;
            for (int i = 0; i < chara.StatAsset.StatConfigs.Count; i++)
            {
                statConfig = chara.StatAsset.StatConfigs[i];
                if (statConfig.StatType == ActorStatType.None || statConfig.StatType >= ActorStatType.Max)
                {
                    continue;
                }
                if (ActorAttribute.IsVital(statConfig.StatType))
                {
                    attr = CreateOrGetAttribute(statConfig.StatType);
                }
                else
                {
                    attr = CreateOrGetAttribute(statConfig.StatType);
                }
                if (statConfig.StatType == ActorStatType.CriticalDamage)
                {
                    // A critical-damage base of 0 is raised to 1 in the shared config asset
                    // itself, so later reads of that asset also see 1.
                    if (statConfig.BaseValue == 0)
                    {
                        statConfig.BaseValue = 1;
                    }
                }
                attr.StatBaseValue = statConfig.BaseValue;
                if (statConfig.LevelScaler != null)
                {
                    GameDebug.BeginSample("CharacterStats.StatLevelScaler");
                    attr.LevelScaler = StatLevelScaler.CreateStatLevelScaler(statConfig.LevelScaler.LevelScalerType);
                    attr.LevelScaler.InitWithAsset(statConfig.LevelScaler);
                    attr.LevelScaler.CharaId = this.Id;
                    attr.ScaleStat(CharacterLevel);
                    GameDebug.EndSample();
                }
                if (statConfig.StatLinkers.Count > 0)
                {
                    GameDebug.BeginSample("CharacterStats.CreateLinker");
                    for (int j = 0; j < statConfig.StatLinkers.Count; j++)
                    {
                        linkerConfig = statConfig.StatLinkers[j];
                        GameDebug.BeginSample("CharacterStats.CreateLinkerForEach");
                        // Linkers are created against this collection; a null result is skipped.
                        linker = linkerConfig.CreateLinker(this);
                        GameDebug.EndSample();
                        if (linker != null)
                        {
                            attr.AddLinker(linker);
                        }
                    }
                    GameDebug.EndSample();
                    attr.UpdateLinkers();
                }
            }

            // Health is created even when no config lists it, and it starts full.
            ActorVital hp = CreateOrGetAttribute(ActorStatType.Health) as ActorVital;
            hp.SetToMax();

            // A hit rate that comes out as exactly 0 falls back to a base value of 0.95.
            ActorAttribute hitAttr = CreateOrGetAttribute(ActorStatType.SkillHitRate);
            if (hitAttr.StatValue == 0)
            {
                hitAttr.StatBaseValue = 0.95f;
            }
            GameDebug.EndSample();
        }

        /// <summary>
        /// IsSendEvent stays off for the whole copy, so setting the level neither builds snapshot
        /// data nor raises events. Modifiers and the parent's power are recomputed once at the end.
        /// </summary>
        public override void CopyFrom(ActorStatsCollection stats)
        {
            IsSendEvent = false;
            base.CopyFrom(stats);
            CharacterStats chara = stats as CharacterStats;
            if (chara != null)
            {
                ClassType = chara.ClassType;
                CharacterLevel = chara.CharacterLevel;
            }
            UpdateAllStatModifiers();
            IsSendEvent = true;
        }
    }
}
