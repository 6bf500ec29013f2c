/*
 * Keeps one MailCollection per MailType and creates Normal and System at construction, which loads
 * both from storage right away. Server notifications then trigger rebuilds. The mail array update
 * refreshes Normal mails, and a prototype-storage fetch refreshes System mails only when it
 * reports error code 0.
 */
using UnityEngine;
using System.Collections.Generic;

using WelriLix.Util.Notify;

using GameSystem;

public class MailManager : IServerNotifyHandler
{
    public MailManager()
    {
        this.Init();
	}

    public static MailManager Instance
    {
        get
        {
            return GameSystem.PlayerManager.Instance.MailMgr;
        }
    }

    private Dictionary<MailType, MailCollection> _mails;
    public Dictionary<MailType, MailCollection> Mails
    {
        get
        {
            if (this._mails == null)
            {
                this._mails = new Dictionary<MailType, MailCollection>();
            }
            return this._mails;
        }
    }

    /// <summary>
    /// Dictionary.Add throws if either key is already present, so a second Init on the same
    /// instance fails.
    /// </summary>
    public void Init()
    {
        this.Mails.Add(MailType.Normal, new MailCollection(MailType.Normal));
        this.Mails.Add(MailType.System, new MailCollection(MailType.System));
    }

    /// <summary>
    /// MailType.None yields null. Any other missing type gets a new collection, which loads itself
    /// when created.
    /// </summary>
    public MailCollection GetMails(MailType mailType)
    {
        if (mailType == MailType.None)
        {
            return null;
        }
        if (!this.Mails.ContainsKey(mailType))
        {
            this.Mails.Add(mailType, new MailCollection(mailType));
        }
        return this.Mails[mailType];
    }

    #region Server.Communication

    public void RegisterServerEvents()
    {
        NotifyMgr.AddListener("Storage_my_mail_info_arr", this.OnUpdateNormalMails);
        NotifyMgr.AddListener<int>("Server_GetPrototypeStorage", this.OnUpdateSystemMails);
    }

    public void UnRegisterServerEvents()
    {
        NotifyMgr.RemoveListener("Storage_my_mail_info_arr", this.OnUpdateNormalMails);
        NotifyMgr.RemoveListener<int>("Server_GetPrototypeStorage", this.OnUpdateSystemMails);
    }

    void OnUpdateNormalMails()
    {
        this.GetMails(MailType.Normal).UpdateByStorage();
    }

    /// <summary>
    /// A non-zero error code leaves the existing System notices untouched.
    /// </summary>
    void OnUpdateSystemMails(int error_code)
    {
        if (error_code == 0)
        {
            this.GetMails(MailType.System).UpdateByStorage();
        }
    }
    #endregion
}
