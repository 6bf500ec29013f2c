/*
 * Caches statistics per StatisticType, creating each on first request. QuickBattle gets a
 * ConditionStatistic and other types a plain StatisticBase. It also copies stage progress into the
 * single-player status when statistic data arrives. Instance reaches it through the current
 * PlayerManager.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Util.Notify;

namespace GameSystem {
    public class StatisticManager : IServerNotifyHandler {
        public StatisticManager() {
        }

        public void RegisterServerEvents() {
            NotifyMgr.AddListener("Storage_my_character_statistic_info", OnServerStatisticUpdate);
        }

        public void UnRegisterServerEvents() {
            NotifyMgr.RemoveListener("Storage_my_character_statistic_info", OnServerStatisticUpdate);
        }

        /// <summary>
        /// Needs a current PlayerManager.Instance and stored statistic info.
        /// </summary>
        public void OnServerStatisticUpdate() {
            character_statistic_info info = DataStorage.Instance.my_character_statistic_info;
            PlayerManager.Instance.singleplayStatus.StageLevel = info.stage_progress;
        }

        /// <summary>
        /// Forwards to the current PlayerManager, creating its StatisticManager on first access
        /// there.
        /// </summary>
        public static StatisticManager Instance {
            get {
                return PlayerManager.Instance.StatisticMgr;
            }
        }

        Dictionary<StatisticType, StatisticBase> _statistics;
        Dictionary<StatisticType, StatisticBase> Statistics {
            get {
                if (_statistics == null) {
                    _statistics = new Dictionary<StatisticType, StatisticBase>();
                }
                return _statistics;
            }
        }

        /// <summary>
        /// QuickBattle is the only type mapped to a condition-backed statistic.
        /// </summary>
        StatisticBase CreateStatistic(StatisticType type) {
            StatisticBase statistic = null;
            if (type == StatisticType.QuickBattle) {
                statistic = new ConditionStatistic(ENUM_CONDITION.ENUM_CONDITION_QUICK_BATTLE);
            }
            else {
                statistic = new StatisticBase();
            }

            if (statistic != null) {
                statistic.Type = type;
            }
            return statistic;
        }

        /// <summary>
        /// A new statistic loads from storage once, when created. Later calls return the cached
        /// object without reloading.
        /// </summary>
        public StatisticBase GetStatistic(StatisticType type) {
            if (!Statistics.ContainsKey(type)) {
                StatisticBase statistic = CreateStatistic(type);
                statistic.UpdateByStorage();
                Statistics.Add(type, statistic);
            }
            return Statistics[type];
        }

        /// <summary>
        /// Uses an as cast, so a type that does not match the stored statistic yields null.
        /// </summary>
        public T GetStatistic<T>(StatisticType type) where T : StatisticBase {
            return GetStatistic(type) as T;
        }
    }
}
