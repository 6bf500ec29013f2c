/*
 * Keeps a player's star formations in step with stored formation data and turns their active
 * bonuses into player stat modifiers. A formation notification, or an explicit UpdateByStorage for
 * another player's UID, passes a formation list to UpdateByStorage(list). That method drops
 * formations missing from the list, updates or creates the rest, and rebuilds the player's
 * StarFormation modifiers. ParentPlayer must be set before any update, since each path reaches its
 * Stats or UID.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Util.Notify;

namespace GameSystem {
    public class StarFormationManager : IServerNotifyHandler{
        Player _parentPlayer;
        public Player ParentPlayer {
            get {
                return _parentPlayer;
            }
            set {
                _parentPlayer = value;
            }
        }

        List<StarFormation> _starFormations;
        public List<StarFormation> StarFormations {
            get {
                if (_starFormations == null) {
                    _starFormations = new List<StarFormation>();
                }
                return _starFormations;
            }
        }

        /// <summary>
        /// Clears every StarFormation-sourced modifier on the player, then adds a fresh copy of
        /// each modifier from every active attribute, and recomputes stats once at the end.
        /// </summary>
        public void UpdatePlayerStats() {
            ParentPlayer.Stats.ClearAllModifiersBySource(StatModifierSource.StarFormation, false);

            foreach (StarFormation starFormation in StarFormations) {
                foreach (StarFormationAttribute attr in starFormation.Attributes) {
                    if (attr.Active) {
                        foreach (ActorStatType statType in attr.Stats.Stats.Keys) {
                            ActorAttribute statAttr = attr.Stats.GetStat<ActorAttribute>(statType);
                            for (int i = 0; i < statAttr.StatMods.Count; ++i) {
                                // A new modifier is created and copied so the player never shares
                                // modifier objects with the formation attribute.
                                StatModifier statMod = StatModifier.CreateInstance(StatModifierType.StatModifierBaseAdd);
                                statMod.CopyFrom(statAttr.StatMods[i]);

                                if (starFormation.IsDouble) {
                                    // Doubled formations apply twice the value, e.g. 50 becomes
                                    // 100.
                                    statMod.Value *= 2;
                                }

                                ParentPlayer.Stats.AddModifier(statType, statMod);
                            }
                        }
                    }
                }
            }

            ParentPlayer.Stats.UpdateAllStatModifiers();
        }

        /// <summary>
        /// Recycles every formation and drops the list; the next access creates an empty one.
        /// </summary>
        public void Recycle() {
            if (_starFormations != null) {
                foreach (StarFormation starFormation in _starFormations) {
                    starFormation.Recycle();
                }
                _starFormations.Clear();
                _starFormations = null;
            }
        }

        public void RegisterServerEvents() {
            NotifyMgr.AddListener("Storage_my_formation_info_arr", ServerUpdateFormation);
        }

        public void UnRegisterServerEvents() {
            NotifyMgr.RemoveListener("Storage_my_formation_info_arr", ServerUpdateFormation);
        }

        /// <summary>
        /// Handles the local player's formation list.
        /// </summary>
        void ServerUpdateFormation() {
            List<formation_info> info_arr = DataStorage.Instance.my_formation_info_arr;
            UpdateByStorage(info_arr);
        }

        /// <summary>
        /// Looks up the stored list by this player's UID; nothing happens when no entry exists.
        /// </summary>
        public void UpdateByStorage() {
            if (DataStorage.Instance.dict_formation_info_arr.ContainsKey(ParentPlayer.PlayerUID)) {
                List<formation_info> info_arr = DataStorage.Instance.dict_formation_info_arr[ParentPlayer.PlayerUID];
                UpdateByStorage(info_arr);
            }
        }

        /// <summary>
        /// Linear search by formation id; returns null when none matches.
        /// </summary>
        public StarFormation GetStarFormation(int id) {
            for (int i = 0; i < StarFormations.Count; ++i) {
                if (StarFormations[i].Id == id) {
                    return StarFormations[i];
                }
            }
            return null;
        }

        public void UpdateByStorage(List<formation_info> arr) {
            // The index only advances when a formation is kept, so a removal does not skip the
            // next element. With [A, B, C] and a list holding A and C, B is removed at index 1,
            // and C moves there and is checked next.
            for (int i = 0; i < StarFormations.Count;) {
                bool shouldRemove = true;
                for (int j = 0; j < arr.Count; ++j) {
                    if (arr[j].formation_id == StarFormations[i].Id) {
                        shouldRemove = false;
                        break;
                    }
                }

                if (shouldRemove) {
                    StarFormations.RemoveAt(i);
                }
                else {
                    ++i;
                }
            }

            // Existing formations are updated in place; new ones start with Id 0, which makes
            // their first UpdateByStorage initialise them from prototype.
            foreach (formation_info info in arr) {
                StarFormation starFormation = GetStarFormation(info.formation_id);
                if (starFormation != null) {
                    starFormation.UpdateByStorage(info);
                }
                else {
                    starFormation = new StarFormation();
                    starFormation.UpdateByStorage(info);
                    StarFormations.Add(starFormation);
                }
            }

            // Player stats are rebuilt after every list update, including when the list is empty.
            UpdatePlayerStats();
        }
    }
}
