/*
 * Builds the sign-in reward views from server statistics: a 35-entry monthly block and a 7-entry
 * weekly block. Each view marks which days are signed and sets Active on at most one day index.
 * Daily info records whether today has already been signed. Those counts also shift which block is
 * shown. SignIn holds the reward and state of one day, filled from a signin_config prototype.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class SignInManager : IServerNotifyHandler
    {
        private List<SignIn> _signInMonthList;
        private List<SignIn> _signInWeekList;

        private bool _todaySignedMonth;
        private bool _todaySignedWeek;

        public void RegisterServerEvents()
        {
        }

        public void UnRegisterServerEvents()
        {
        }


        public void UpdateByStorage(character_statistic_info info)
        {
            // Today's sign counts are read from DataStorage, not from info, so they reflect
            // whatever daily info is stored at that moment.
            int monthHasSigned = DataStorage.Instance.my_character_daily_info.signin_count;
            int weekHasSigned = DataStorage.Instance.my_character_daily_info.signin_once_count;
            int id = 0;
            int days = 0;

            // Month Signin List
            id = (info.signin_days - 1 - monthHasSigned) / MonthDays;
            // Block start id. With signin_days 36 and nothing signed today, (36-1-0)/35 is 1, id
            // is 36 and days is 0, so a fresh block begins with entry 0 active. With signin_days
            // 36 and one signing today, (36-1-1)/35 is 0, id is 1 and days is 35, so the finished
            // block stays shown with all 35 entries signed.
            id = MonthDays * id + 1;
            days = info.signin_days - id;
            SignInMonthList.Clear();
            for (int i = 0; i < MonthDays; ++i)
            {
                SignIn s = new SignIn();
                if (!PrototypeStorage.Instance.dict_signin_config.ContainsKey(id + i))
                {
                    Debug.LogError("Failed to find SignIn Prototype. Id: " + (id + i));
                }

                // Month entries use consecutive prototype ids starting at the block start id.
                signin_config config = PrototypeStorage.Instance.dict_signin_config[id + i];
                s.UpdateByPrototype(config);
                s.Signed = i < days;
                s.Active = false;
                // Active is set only when today is not yet signed, and then on the first unsigned
                // entry. When days is 35 or more, no entry matches.
                if (monthHasSigned == 0 && i == days)
                {
                    s.Active = true;
                }
                SignInMonthList.Add(s);
            }

            // Week Signin List
            id = (info.signin_once_days - 1 - weekHasSigned) / WeekDays;
            // The same block arithmetic with 7 days. Here the block start only feeds days, since
            // week entries are found by config day, not by id.
            id = WeekDays * id + 1;
            days = info.signin_once_days - id;
            SignInWeekList.Clear();
            for (int i = 0; i < WeekDays; ++i)
            {
                SignIn s = new SignIn();
                // Scans every prototype for type 2 entries whose day is i+1. Each match is added,
                // so the week list holds one entry per matching config, and entries for the same
                // day follow dictionary order.
                foreach (var kvp in PrototypeStorage.Instance.dict_signin_config)
                {
                    signin_config config = kvp.Value;
                    if (config.type == 2)
                    {
                        if (i + 1 == config.day)
                        {
                            SignIn ss = new SignIn();
                            ss.UpdateByPrototype(config);
                            ss.Signed = i < days;
                            ss.Active = false;
                            if (weekHasSigned == 0 && i == days)
                            {
                                ss.Active = true;
                            }

                            SignInWeekList.Add(ss);
                        }
                    }
                }
            }
        }

        public void UpdateByStorage(character_daily_info info)
        {
            // Any positive count today counts as signed.
            TodaySignedMonth = info.signin_count > 0;
            TodaySignedWeek = info.signin_once_count > 0;
        }

        public static SignInManager Instance
        {
            get { return PlayerManager.Instance.SignInMgr; }
        }

        /// <summary>
        /// Fixed month block size, used both for the entry count and for the block arithmetic.
        /// </summary>
        public int MonthDays
        {
            get { return 35; }
        }

        public int WeekDays
        {
            get { return 7; }
        }

        public List<SignIn> SignInMonthList
        {
            get {
                if (_signInMonthList == null)
                {
                    _signInMonthList = new List<SignIn>();
                }
                return _signInMonthList; 
            }
        }
        public List<SignIn> SignInWeekList
        {
            get
            {
                if (_signInWeekList == null)
                {
                    _signInWeekList = new List<SignIn>();
                }
                return _signInWeekList;
            }
        }

        public bool TodaySignedMonth
        {
            get
            {
                return _todaySignedMonth;
            }
            set
            {
                _todaySignedMonth = value;
            }
        }

        public bool TodaySignedWeek
        {
            get
            {
                return _todaySignedWeek;
            }
            set
            {
                _todaySignedWeek = value;
            }
        }
    }
    public class SignIn
    {
        private int _id;
        private string _name;
        private string _description;
        private bool _signed;
        private bool _active;
        private DateTime _date;
        private int _dayIndex;
        private CommonReward _reward;

        public SignIn() { }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public bool Signed
        {
            get { return _signed; }
            set { _signed = value; }
        }

        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        public DateTime SignDate
        {
            get { return _date; }
            set { _date = value; }
        }

        public int DayIndex
        {
            get { return _dayIndex; }
            set { _dayIndex = value; }
        }

        public CommonReward Reward
        {
            get 
            {
                if (_reward == null)
                {
                    _reward = new CommonReward();
                }
                return _reward; 
            }
            set { _reward = value; }
        }

        public void UpdateByPrototype(signin_config config)
        {
            Id = config.id;
            // The day is reduced modulo 36: day 35 stays 35, day 36 becomes 0 and day 40 becomes
            // 4.
            DayIndex = config.day % 36;
            // The lazily created Reward is filled in place, with its type cast from awardtype.
            Reward.RewardId = config.awardid;
            Reward.Value = config.num;
            Reward.Type = (GameSystem.RewardType)config.awardtype;
            Reward.VIPValue = config.vip_num;
            Description = config.description;
        }
    }
}
