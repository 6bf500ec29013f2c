/*
 * A mail item built from a notice_config row. It adds a show-on-start flag and parses the notice's
 * time strings into DateTime fields.
 */
using UnityEngine;
using System;

using GameSystem;

public class SystemNotice : MailItem
{
    private bool _showOnStart;

    public SystemNotice()
    {

    }

    public bool ShowOnStart
    {
        get
        {
            return _showOnStart;
        }
        set
        {
            _showOnStart = value;
        }
    }

    /// <summary>
    /// A starttime or expiretime of "0" or empty leaves that field unchanged. A bad use_expiretime
    /// is only logged, but a bad starttime or expiretime makes DateTime.Parse throw out of the
    /// method.
    /// </summary>
    public void UpdateByStorage(notice_config info)
    {
        SenderId = 0;

        Id = info.id;
        Title = info.title;
        ContentText = info.content;
        URL = info.url;
        ShowOnStart = info.startup == 1;

        if (info.starttime != "0" && info.starttime != string.Empty)
            SendTime = DateTime.Parse(info.starttime);

        try
        {
            StartupExpireTime = DateTime.Parse(info.use_expiretime);
        }
        catch
        {
            Debug.Log("NoticeInfo ExpireTime Error: " + info.use_expiretime);
        }

        if (info.expiretime != "0" && info.expiretime != string.Empty)
            ExpireTime = DateTime.Parse(info.expiretime);
    }
}
