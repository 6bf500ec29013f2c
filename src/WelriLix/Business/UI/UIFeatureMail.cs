/*
 * Opens start-up system notices and sorts mail by send time. ShowSysMail asks the player's MailMgr
 * for system mails and walks the System bucket. For each SystemNotice flagged ShowOnStart whose
 * StartupExpireTime is later than TimeManager.Now, it sets a TD.val flag and opens a web view with
 * the notice's title and URL.
 */
using UnityEngine;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using WelriLix.Module.Data;
using WelriLix.Util;
using WelriLix.Module.Travel;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using GameSystem;

namespace WelriLix.Business.UI
{
    public static class UIFeatureMail
    {
        public static void ShowSysMail()
        {
            
            if (GameSystem.PlayerManager.Instance != null)
            {
                GameSystem.PlayerManager.Instance.MailMgr.GetMails(MailType.System);
                _SysMailList.Clear();
                for (int i = 0; i < GameSystem.PlayerManager.Instance.MailMgr.Mails[MailType.System].Mails.Count; i++)
                {
                    // The explicit cast expects every system mail to be a SystemNotice, so an
                    // entry of any other type throws InvalidCastException.
                    var systemMail = (SystemNotice)GameSystem.PlayerManager.Instance.MailMgr.Mails[MailType.System].Mails[i];
                    if (systemMail != null && systemMail.ShowOnStart)
                    {
                        var result = systemMail.StartupExpireTime.CompareTo(TimeManager.Now);
                        if (result > 0)
                        {
                            TD.val["StartUpHaveSystemMailToShow"] = 1;

                            UIHub.instance.LoadWebViewUI(systemMail.Title, systemMail.URL);
                        }
                    }
                }
            }
        }

        private static List<MailItem> _SysMailList = new List<MailItem>();

        /// <summary>
        /// Sorts the list in place, newest SendTime first, by comparing and swapping each pair in
        /// O(n²). It returns the same list instance it was given, and items with equal send times
        /// may change order.
        /// </summary>
        public static List<MailItem> SortSystemMailByTime( List<MailItem> list)
        {
            for (int i = 0; i < list.Count - 1; i++)
            {
                for (int j = i + 1; j < list.Count; j++)
                {
                    if (System.DateTime.Compare(list[j].SendTime, list[i].SendTime) > 0)
                    {
                        MailItem item = list[i];
                        list[i] = list[j];
                        list[j] = item;
                    }
                }
            }
            return list;
        }
    }
}
