/*
 * Startup is driven through an Animator, and most steps end by setting one of its bools:
 * StartDownloadPrototype, StartDownloadAssetBundle, DownloadComplete, InitializeAssetsComplete or
 * AudioLoadComplete. State behaviours call back into DownloadAssetBundle and InitAssets. Prototype
 * and bundle progress are merged into one weighted total that is broadcast to the UI. Start caches
 * the Animator before anything else, so every method that sets animator bools needs Start to have
 * run first.
 */
using WelriLix.Util.Notify;
using Utility;
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

using WelriLix.Module.UI;
using AssetBundles;

public class GameEntrance : MonoBehaviour, IServerNotifyHandler
{
    #region UniqueInstance

    private static GameEntrance _instance;

    /// <summary>
    /// The instance is looked up in the scene on first access and then cached; the result is null
    /// if no GameEntrance exists.
    /// </summary>
    public static GameEntrance Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameEntrance>();
            }

            return _instance;
        }
    }
    #endregion

    #region GameState

    /// <summary>
    /// _step is only stored and returned here.
    /// </summary>
    private int _step;

    public int Step
    {
        get { return _step; }
        set { _step = value; }
    }
    #endregion


    #region RegisterEvents

    /// <summary>
    /// register game server events
    /// </summary>
    public void RegisterServerEvents()
    {
        // Prototype progress feeds DownloadPrototypeProgress, and prototype completion moves on to
        // the bundle stage through DownloadPrototypeComplete.
        NotifyMgr.AddListener<float>("Server_PrototypeInit_Progress", OnPrototypeInitProgressCallback);
        NotifyMgr.AddListener("Server_PrototypeComplete_Progress", OnPrototypeInitCompleteCallback);

        // Ending login stops AccountManager's server events, and signing out registers them again.
        NotifyMgr.AddListener("ui_login_end", OnEnterGame);
        NotifyMgr.AddListener("UI_SignOut", OnExitGame);
    }

    /// <summary>
    /// unregister game server events 
    /// ps: there may be more events but if it is not here, it isn't done.
    /// </summary>
    public void UnRegisterServerEvents()
    {
        // Removes the same handlers that RegisterServerEvents adds.
        NotifyMgr.RemoveListener<float>("Server_PrototypeInit_Progress", OnPrototypeInitProgressCallback);
        NotifyMgr.RemoveListener("Server_PrototypeComplete_Progress", OnPrototypeInitCompleteCallback);

        NotifyMgr.RemoveListener("ui_login_end", OnEnterGame);
        NotifyMgr.RemoveListener("UI_SignOut", OnExitGame);
    }

    /// <summary>
    /// callback for Server_PrototypeInit_Progress
    /// </summary>
    private void OnPrototypeInitProgressCallback(float progress)
    {
        DownloadPrototypeProgress = progress;
    }

    /// <summary>
    /// callback for Server_PrototypeComplete_Progress
    /// </summary>
    private void OnPrototypeInitCompleteCallback()
    {
        DownloadPrototypeComplete();
    }

    /// <summary>
    /// callback for ui_login_end
    /// </summary>
    private void OnEnterGame()
    {
        AccountManager.Instance.UnRegisterServerEvents();
    }

    /// <summary>
    /// callback for UI_SignOut
    /// </summary>
    private void OnExitGame()
    {
        AccountManager.Instance.RegisterServerEvents();
    }


    /// <summary>
    /// register ui events
    /// </summary>
    public void RegisterUIEvents()
    {
        NotifyMgr.AddListener("ui_check_server_assets", OnCheckServerAssetsCallback);
    }

    /// <summary>
    /// unregister ui events
    /// ps: as above
    /// </summary>
    public void UnRegisterUIEvents()
    {
        NotifyMgr.RemoveListener("ui_check_server_assets", OnCheckServerAssetsCallback);
    }

    /// <summary>
    /// callback for ui_check_server_assets
    /// </summary>
    private void OnCheckServerAssetsCallback()
    {
        // Sets the animator bool that starts the prototype download.
        this.StartDownload();
    }
    #endregion

    #region DownloadResource

    private float _downloadPrototypeProgress = 0f;

    /// <summary>
    /// the download progress of prototype
    /// </summary>
    public float DownloadPrototypeProgress
    {
        get { return _downloadPrototypeProgress; }
        set
        {
            // The total is recomputed only when the value changes, so repeated identical reports
            // send no broadcast.
            if (_downloadPrototypeProgress != value)
            {
                _downloadPrototypeProgress = value;
                UpdateProgress();
            }
        }
    }

    private float _downloadAssetBundleProgress = 0f;

    /// <summary>
    /// the download progress of asset bundle
    /// </summary>
    public float DownloadAssetBundleProgress
    {
        get { return _downloadAssetBundleProgress; }
        set
        {
            if (_downloadAssetBundleProgress != value)
            {
                _downloadAssetBundleProgress = value;
                UpdateProgress();
            }
        }
    }

    /// <summary>
    /// Written by UpdateProgress; setting it directly broadcasts nothing.
    /// </summary>
    private float _totalProgress = 0f;

    /// <summary>
    /// the total download progress
    /// </summary>
    public float TotalProgress
    {
        get { return _totalProgress; }
        set { _totalProgress = value; }
    }
    #endregion

    #region Methods
    private Animator animator;
    /// <summary>
    /// When false, DownloadAssetBundle skips bundles entirely, marks bundle progress as full and
    /// completes at once.
    /// </summary>
    public bool useAssetBundle;

    void Start()
    {
        // Needs an Animator on the same GameObject; every method that sets animator bools depends
        // on this field.
        animator = GetComponent<Animator>();
        GameInit();
    }

    /// <summary>
    /// Game init.
    /// </summary>
    public void GameInit()
    {
        GameSystem.GameManager.Instance.GameInit();
        BindEvents();
    }

    /// <summary>
    /// Binds the events.
    /// </summary>
    public void BindEvents()
    {
        GameSystem.UIEventsHandler.Instance.RegisterUIEvents();
        GameSystem.ServerEventsHandler.Instance.RegisterEvents();
    }

    /// <summary>
    /// Unbinds the events.
    /// </summary>
    public void UnbindEvents()
    {
        GameSystem.UIEventsHandler.Instance.UnRegisterUIEvents();
        GameSystem.ServerEventsHandler.Instance.UnRegisterEvents();
    }

    /// <summary>
    /// start the download of client
    /// </summary>
    public void StartDownload()
    {
        animator.SetBool("StartDownloadPrototype", true);
    }

    /// <summary>
    /// as it named, download the prototype resource
    /// </summary>
    public void DownloadPrototype()
    {
        // Runs as a job that waits half a second before starting prototype initialisation.
        Utility.JobSystem.Job.Make(DownloadDelayJob());
    }

    IEnumerator DownloadDelayJob()
    {
        yield return new WaitForSeconds(0.5f);
        DataManager.initPrototype(true);
    }

    /// <summary>
    /// download the client
    /// </summary>
    public void DownloadAssetBundle()
    {
		if (useAssetBundle) {
			// The completion callback sets DownloadComplete on the animator.
			AssetManager.Instance.InitAssetBundle (OnDownloadAssetBundleProgress, OnDownloadAssetBundleComplete);
		} else {
			// Setting the value to 1 fills the bundle share of the total before completing.
			DownloadAssetBundleProgress = 1;
        	DownloadComplete();
		}
    }

    /// <summary>
    /// download compeleted
    /// </summary>
    private void DownloadComplete()
    {
        animator.SetBool("DownloadComplete", true);
    }
    #endregion

    #region Callbacks

    /// <summary>
    /// prototype download compleated
    /// </summary>
    public void DownloadPrototypeComplete()
    {
        // The database must be updated from the prototype before the bundle stage is signalled. If
        // the database is not ready yet, WaitLoadDatabaseJob polls once per frame and then does
        // the same two steps.
        if (DatabaseManager.Instance.Inited)
        {
            DatabaseManager.Instance.UpdateByPrototype();
            animator.SetBool("StartDownloadAssetBundle", true);
        }
        else
        {
            Utility.JobSystem.Job.Make(WaitLoadDatabaseJob());
        }
    }

    IEnumerator WaitLoadDatabaseJob()
    {
        while (!DatabaseManager.Instance.Inited)
        {
            yield return null;
        }
        DatabaseManager.Instance.UpdateByPrototype();
        animator.SetBool("StartDownloadAssetBundle", true);
    }

    /// <summary>
    /// init the game assets
    /// </summary>
    public void InitAssets()
    {
        // Preloads AI and HUD assets, initialises accounts, and only then signals the animator.
        AISystem.AIManager.PreloadAssets();

        GameUI.BattleHUDManager.Instance.PreloadAssets();

        AccountManager.Instance.Init();

        animator.SetBool("InitializeAssetsComplete", true);
    }

    public void GotoLogin()
    {
            WelriLix.Util.Notify.NotifyMgr.Broadcast("game_server-resource-complete");
            AudioManager.Instance.PlayBGMByEnum(BGMFmodEventEnum.BGM_FMODEVENT_LAUNCH);
    }

    /// <summary>
    /// callback for DownLoadAssetBundleFromServer_Progress
    /// </summary>
    private void OnDownloadAssetBundleProgress(object sender, AssetManagerInitProgressEventArgs args)
    {
        DownloadAssetBundleProgress = args.Progress;
        // When the value changed, the setter has already updated, so the total is recomputed and
        // broadcast twice; otherwise it is sent once.
        UpdateProgress();
    }

    /// <summary>
    /// callback for DownLoadAssetBundleFromServer_Complete
    /// </summary>
    private void OnDownloadAssetBundleComplete(object sender, AssetManagerInitCompleteEventArgs args)
    {
        DownloadComplete();
    }

    /// <summary>
    /// ui update
    /// </summary>
    private void UpdateProgress()
    {
        // The weights are a fixed 0.3, plus 0.5 for the prototype and 0.2 for bundles; for
        // example, a prototype at 0.6 and bundles at 0 give 0.6, and both at 1 give 1.0.
        TotalProgress = 0.3f + DownloadPrototypeProgress * 0.5f + DownloadAssetBundleProgress * 0.2f;
        Debug.Log("progress" + TotalProgress);
        NotifyMgr.Broadcast<float>("game_server-resource-update", TotalProgress);
    }
    #endregion

    #region AudioCode

    public void AudioLoadComplete()
    {
        animator.SetBool("AudioLoadComplete", true);
    }
    #endregion

    #region 结束和清理

    public void Release()
    {
        // Stops the animator first, then removes the handlers bound by BindEvents.
        animator.Stop();

        UnbindEvents();
    }
    #endregion

}
