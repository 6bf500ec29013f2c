/*
 * Keeps the player's list of live activities, rebuilt from the activity_config table whenever
 * server storage signals a change. The refresh callback clears the list and checks each config's
 * time window against the current time. Each config inside its window becomes an ActivityNormal,
 * ActivityWeb or ActivityUIPage through AddActivity, and game_activity_list_updated is broadcast
 * at the end. RegisterServerEvents must run before any refresh can arrive, and lookups by id scan
 * the same list.
 */
using WelriLix.Util.Notify;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameSystem
{
    public class ActivityManager : IServerNotifyHandler, IUINotifyHandler
    {
        /// <summary>
        /// Holds no instance of its own; every access goes through the PlayerManager's ActivityMgr.
        /// </summary>
        public static ActivityManager Instance { get { return PlayerManager.Instance.ActivityMgr; } }

        private List<ActivityBase> _activities;

        public List<ActivityBase> Activities
        {
            get
            {
                // Created on first access, so callers never see a null list.
                if (_activities == null) { _activities = new List<ActivityBase>(); }
                return _activities;
            }
        }

        public void AddActivity(ActivityBase act)
        {
            Activities.Add(act);
        }

        /// <summary>
        /// Maps type_enum to a subclass; a value matching none of the three cases builds nothing,
        /// and the config is dropped without a message.
        /// </summary>
        public void AddActivity(activity_config act)
        {
            ActivityBase activity = null;
            switch (act.type_enum)
            {
                case (int)ActivityType.Normal:
                    activity = new ActivityNormal();
                    break;
                case (int)ActivityType.Web:
                    activity = new ActivityWeb();
                    break;
                case (int)ActivityType.UIPage:
                    activity = new ActivityUIPage();
                    break;
            }

            if (activity != null)
            {
                activity.UpdateFromPrototype(act);
                this.AddActivity(activity);
            }
        }

        public void RemoveActivity(ActivityBase act)
        {
            Activities.Remove(act);
        }

        /// <summary>
        /// Linear scan that returns the first activity with this id, or null when none matches.
        /// </summary>
        public ActivityBase GetActivityByID(int id)
        {
            for (int i = 0; i < Activities.Count; i++)
            {
                if (Activities[i].Id == id)
                {
                    return Activities[i];
                }
            }

            return null;
        }

        public void RegisterServerEvents()
        {
            NotifyMgr.AddListener("Storage_dict_activity_config", new Action(OnServerActivityDataUpdateCallback));
        }

        public void UnRegisterServerEvents()
        {
            NotifyMgr.RemoveListener("Storage_dict_activity_config", new Action(OnServerActivityDataUpdateCallback));
        }

        /// <summary>
        /// Rebuilds from scratch rather than merging, so entries no longer in the table or outside
        /// their window disappear.
        /// </summary>
        void OnServerActivityDataUpdateCallback()
        {
            Activities.Clear();

            foreach (activity_config activity in PrototypeStorage.Instance.dict_activity_config.Values)
            {
                // An empty or "0" time means no bound. A config with starttime "0" and an
                // expiretime still ahead is kept. One whose start is later than now is dropped
                // whatever its expiry, and one with both times empty is always kept.
                if (activity.starttime != string.Empty && activity.starttime != "0")
                {
                    // DateTime.Parse throws on text it cannot read, which ends the rebuild before
                    // the broadcast.
                    DateTime start = DateTime.Parse(activity.starttime);
                    DateTime now = TimeManager.Now;
                    if (now.CompareTo(start) >= 0)
                    {
                        if (activity.expiretime != string.Empty && activity.expiretime != "0")
                        {
                            DateTime expire = DateTime.Parse(activity.expiretime);

                            if (expire.CompareTo(TimeManager.Now) > 0)
                            {
                                this.AddActivity(activity);
                            }
                        }
                        else
                        {
                            this.AddActivity(activity);
                        }
                    }
                }
                else if (activity.expiretime != string.Empty && activity.expiretime != "0")
                {
                    DateTime expire = DateTime.Parse(activity.expiretime);

                    if (expire.CompareTo(TimeManager.Now) > 0)
                    {
                        this.AddActivity(activity);
                    }
                }
                else
                {
                    this.AddActivity(activity);
                }
            }

            // Sent only after the whole list is rebuilt, so listeners read a complete list.
            NotifyMgr.Broadcast("game_activity_list_updated");
        }

        public void RegisterUIEvents()
        {
        }

        public void UnRegisterUIEvents()
        {
        }
    }
}
