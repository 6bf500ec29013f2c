/*
 * Holds one mail's id, sender, text, times and attachment items, and fills the plain-mail subset
 * of these from a server mail_info record. The attachment list is created on first access.
 * SystemNotice derives from this class and instead sets its URL and time fields from notice data.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using GameSystem;
using GameSystem.ItemSystem;

public class MailItem
{
    private int _id;

    private int _senderId;

    private string _title;

    private string _content;

    private string _url;

    private bool _hasExpireTime;

    private MailType _mailType;

    private List<Item> _attachments;

    private string _sendTimeText;

    private DateTime _sendTime;

    private DateTime _expireTime;

    private DateTime _startUpExpireTime;

    public MailItem()
    {

    }

    public int Id
    {
        get
        {
            return _id;
        }
        set
        {
            _id = value;
        }
    }

    /// <summary>
    /// 发送人ID
    /// </summary>
    public int SenderId
    {
        get
        {
            return _senderId;
        }
        set
        {
            _senderId = value;
        }
    }

    public string Title
    {
        get
        {
            return _title;
        }
        set
        {
            _title = value;
        }
    }

    public string ContentText
    {
        get
        {
            return _content;
        }
        set
        {
            _content = value;
        }
    }

    public string URL
    {
        get
        {
            return _url;
        }
        set
        {
            _url = value;
        }
    }

    public MailType Type
    {
        get
        {
            return _mailType;
        }
        set 
        {
            _mailType = value;
        }
    }

    public bool HasExpireTime
    {
        get
        {
            return _hasExpireTime;
        }
        set
        {
            _hasExpireTime = value;
        }
    }

    /// <summary>
    /// The raw date string from the server, kept unparsed; SendTime is a separate field.
    /// </summary>
    public string SendTimeText
    {
        get
        {
            return _sendTimeText;
        }
        set
        {
            _sendTimeText = value;
        }
    }

    public DateTime SendTime
    {
        get
        {
            return _sendTime;
        }
        set
        {
            _sendTime = value;
        }
    }

    public DateTime StartupExpireTime
    {
        get
        {
            return _startUpExpireTime;
        }
        set
        {
            _startUpExpireTime = value;
        }
    }

    public DateTime ExpireTime
    {
        get
        {
            return _expireTime;
        }
        set
        {
            _expireTime = value;
        }
    }

    /// <summary>
    /// Created on first access, so it is never null.
    /// </summary>
    public List<Item> Attachments
    {
        get
        {
            if (this._attachments == null)
            {
                this._attachments = new List<Item>();
            }
            return this._attachments;
        }
    }

    /// <summary>
    /// Only Id, Title, ContentText, SendTimeText and Attachments come from the record, and SenderId
    /// is reset to 0. Type, URL, HasExpireTime and the DateTime fields keep whatever they held
    /// before.
    /// </summary>
    public void UpdateByStorage(mail_info info)
    {
        SenderId = 0;

        Id = info.id;
        Title = info.title;
        ContentText = info.content;
        SendTimeText = info.date;

        List<id_and_num> tIds = DataParserHelper.getIdAndNumsFromString(info.attachment);
        // Clearing first lets the same item be refreshed without piling up attachments.
        Attachments.Clear();
        foreach (id_and_num _id_and_num in tIds)
        {
            // Ids for which ItemManager returns null are dropped. Each kept item's Stack is set to
            // the pair's count, so a pair with count 5 becomes one item with stack 5.
            Item tItem = ItemManager.Instance.CreateItem(_id_and_num.id);
            if (tItem != null)
            {
                tItem.Stack = _id_and_num.num;
                this.Attachments.Add(tItem);
            }
        }
    }
}
