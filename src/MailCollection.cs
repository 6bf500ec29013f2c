/*
 * Holds the mails of one MailType and rebuilds them from cached game data. Normal mails come from
 * the player's mail_info array, and System mails come from the notice_config table, filtered by
 * start and expire time. The constructor loads right away, so the storage it reads must be ready
 * before construction. Each rebuild clears the list first and ends by broadcasting "game_new_mail"
 * or "game_new_system_mail" so views can refresh. Any type other than Normal or System ends up
 * empty, with no broadcast.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using WelriLix.Util.Notify;

using GameSystem;

public class MailCollection
{
    private MailType _mailType;

    private List<MailItem> _mails;

	public MailCollection(MailType type)
	{
		this.mailType = type;
        this.UpdateByStorage();
	}

    public MailType mailType
    {
        get
        {
            return this._mailType;
        }
        set
        {
            this._mailType = value;
        }
    }

    public List<MailItem> Mails
    {
        get
        {
            if (this._mails == null)
            {
                this._mails = new List<MailItem>();
            }
            return this._mails;
        }
    }

    public void AddMail(MailItem mail)
    {
        this.Mails.Add(mail);
    }

	/// <summary>
	/// 清空
	/// </summary>
	public void Clear()
	{
		this.Mails.Clear();
	}

    public void RemoveMail(MailItem mail)
    {
        this.Mails.Remove(mail);
    }

	/// <summary>
	/// A notice is shown when its start time has passed or is unset and its expire time is still
	/// ahead or unset. An empty string or "0" counts as unset, and an expire time equal to now
	/// already hides the notice. DateTime.Parse throws on a time it cannot read, which leaves the
	/// list partly rebuilt and sends no broadcast.
	/// </summary>
	public void UpdateByStorage()
	{
        this.Mails.Clear();

        // Normal mails mirror DataStorage's array one to one, and the broadcast goes out even when
        // that array is empty.
        if (this.mailType == MailType.Normal)
        {
            foreach (mail_info _mail_info in DataStorage.Instance.my_mail_info_arr)
            {
                MailItem tMail = new MailItem();

                tMail.UpdateByStorage(_mail_info);

                this.Mails.Add(tMail);
            }

            // event
            NotifyMgr.Broadcast("game_new_mail");
        }
        else if (this.mailType == MailType.System)
        {
            foreach (notice_config _notice_info in PrototypeStorage.Instance.dict_notice_config.Values)
            {
                // With a start time set, the notice is considered only once TimeManager.Now
                // reaches it; the expiry check then matches the one in the unset-start branch.
                if (_notice_info.starttime != string.Empty && _notice_info.starttime != "0")
                {
                    DateTime tStartTime = DateTime.Parse(_notice_info.starttime);

                    if (TimeManager.Now.CompareTo(tStartTime) >= 0)
                    {
                        // Is in show time
                        if (_notice_info.expiretime != string.Empty && _notice_info.expiretime != "0")
                        {
                            DateTime tExpireTime = DateTime.Parse(_notice_info.expiretime);

                            if (tExpireTime.CompareTo(TimeManager.Now) > 0)
                            {
                                // Is not expired
                                SystemNotice tSystemNotice = new SystemNotice();
                                tSystemNotice.UpdateByStorage(_notice_info);
                                this.Mails.Add(tSystemNotice);
                            }
                        }
                        // permanent
                        else
                        {
                            SystemNotice tSystemNotice = new SystemNotice();
                            tSystemNotice.UpdateByStorage(_notice_info);
                            this.Mails.Add(tSystemNotice);
                        }
                    }
                }
                else
                {
                    if (_notice_info.expiretime != string.Empty && _notice_info.expiretime != "0")
                    {
                        DateTime tExpireTime = DateTime.Parse(_notice_info.expiretime);

                        if (tExpireTime.CompareTo(TimeManager.Now) > 0)
                        {
                            // Is not expired
                            SystemNotice tSystemNotice = new SystemNotice();
                            tSystemNotice.UpdateByStorage(_notice_info);
                            this.Mails.Add(tSystemNotice);
                        }
                    }
                    // permanent
                    else
                    {
                        SystemNotice tSystemNotice = new SystemNotice();
                        tSystemNotice.UpdateByStorage(_notice_info);
                        this.Mails.Add(tSystemNotice);
                    }
                }
            }

            // event
            NotifyMgr.Broadcast("game_new_system_mail");
        }
	}
}
