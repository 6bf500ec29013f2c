/*
 * Records battle events as a list of BattleActionLog entries and derives a per-character damage
 * rate from them. BindBattleEvents subscribes four callbacks: one to the SkillCalculator result
 * event and three to NotifyMgr messages. Each callback builds one entry and appends it to
 * ResultLogs in arrival order. Init or Clear empties the list between battles, and GetDPS reads it
 * afterwards. Bind and unbind calls must be paired, since the callbacks keep writing into this
 * instance until they are removed.
 */
using System;
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Util.Notify;
using GameSystem.SkillSystem;
using GameSystem.ItemSystem;
using UnityEngine;
using Debug = UnityEngine.Debug;

using AISystem;

namespace GameSystem
{
    public class BattleLog
    {
        private int _stageId = 0;
        private GameModeType _gameMode;
        private bool _isBoss = false;
        private List<BattleActionLog> _resultLogs;
        private BattleResultType _battleResult;
        public BattleLog()
        {
        }

        public int StageId
        {
            get { return _stageId; }
            set { _stageId = value; }
        }

        public GameModeType gameMode
        {
            get { return _gameMode; }
            set { _gameMode = value; }
        }

        public bool IsBoss
        {
            get { return _isBoss; }
            set { _isBoss = value; }
        }

        /// <summary>
        /// The list is created on first read, so callers never see null and Init, Clear and the
        /// callbacks can use it directly.
        /// </summary>
        public List<BattleActionLog> ResultLogs
        {
            get
            {
                if (_resultLogs == null)
                {
                    _resultLogs = new List<BattleActionLog>();
                }

                return _resultLogs;
            }
        }

        public BattleResultType BattleResult
        {
            get { return _battleResult; }
            set { _battleResult = value; }
        }

        /// <summary>
        /// Resets StageId and IsBoss from the event args and empties the log; gameMode and
        /// BattleResult keep their previous values.
        /// </summary>
        public void Init(GameBattleEventArgs args)
        {
            StageId = args.StageId;
            IsBoss = args.IsBoss;
            ResultLogs.Clear();
        }

        public void Clear()
        {
            ResultLogs.Clear();
        }

        /// <summary>
        /// Each call adds another subscription to the SkillCalculator event, so binding twice
        /// without unbinding makes every skill result be logged twice.
        /// </summary>
        public void BindBattleEvents()
        {
            SkillCalculator.Instance.OnResult += new EventHandler<GameSystem.SkillSystem.SkillResultArgs>(OnSkillResultCallback);
            NotifyMgr.AddListener<Skill>("game_character_cast_skill", OnCastSkillCallback);
            NotifyMgr.AddListener<Buff>("game_character_add_buff", OnAddBuffCallback);
            NotifyMgr.AddListener<Buff>("game_character_remove_buff", OnRemoveBuffCallback);
        }

        public void UnBindBattleEvents()
        {
            // Removing a freshly created delegate works because C# delegate equality compares
            // target and method, so it matches the one added in BindBattleEvents.
            SkillCalculator.Instance.OnResult -= new EventHandler<GameSystem.SkillSystem.SkillResultArgs>(OnSkillResultCallback);
            NotifyMgr.RemoveListener<Skill>("game_character_cast_skill", OnCastSkillCallback);
            NotifyMgr.RemoveListener<Buff>("game_character_add_buff", OnAddBuffCallback);
            NotifyMgr.RemoveListener<Buff>("game_character_remove_buff", OnRemoveBuffCallback);
        }

        /// <summary>
        /// Each callback turns one event into exactly one entry; the MakeLog overload chosen, or
        /// the action type passed with a buff, tells the entries apart.
        /// </summary>
        void OnSkillResultCallback(object sender, SkillResultArgs args)
        {
            BattleActionLog log = new BattleActionLog();
            log.MakeLog(args);

            ResultLogs.Add(log);
        }

        void OnCastSkillCallback(Skill skill)
        {
            BattleActionLog log = new BattleActionLog();
            log.MakeLog(skill);

            ResultLogs.Add(log);
        }

        void OnAddBuffCallback(Buff buff)
        {
            BattleActionLog log = new BattleActionLog();
            log.MakeLog(BattleActionType.AddBuff, buff);

            ResultLogs.Add(log);
        }

        void OnRemoveBuffCallback(Buff buff)
        {
            BattleActionLog log = new BattleActionLog();
            log.MakeLog(BattleActionType.RemoveBuff, buff);

            ResultLogs.Add(log);
        }

        /// <summary>
        /// Sums Damage.Number over entries cast by the target whose Damage.Id is not 2, and divides
        /// by the seconds between the first and last such entry in list order. Example: matching
        /// entries at 10:00:00, 10:00:02 and 10:00:04 with damage 100, 200 and 300 give 600 / 4 =
        /// 150. The first entry's damage is counted even though its time only opens the span.
        /// </summary>
        public float GetDPS(Character target)
        {
            float total_damage = 0;
            float dps = 0;

            DateTime begin = new DateTime();
            DateTime end = new DateTime();
            bool getBegin = true;

            foreach (BattleActionLog log in ResultLogs)
            {
                if (log.Caster.Id == target.UID && log.Damage.Id != 2)
                {
                    if (getBegin == true)
                    {
                        begin = DateTime.Parse(log.Time);
                        getBegin = false;
                    }

                    end = DateTime.Parse(log.Time);
                    total_damage += log.Damage.Number;                    
                }
            }

            TimeSpan span = end.Subtract(begin);
            // With no matching entry, or all matches at the same time, the span is under 0.01 s
            // and the method returns 0 instead of dividing by a near-zero span.
            if (span.TotalSeconds >= 0.01f)
            {
                dps = total_damage / (float)span.TotalSeconds;
            }

            return dps;

        }
    }
}
