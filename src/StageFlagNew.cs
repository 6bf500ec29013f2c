/*
 * Shows a stage-start banner when the stage-show-begin notification arrives, choosing its text and
 * its on-screen time from the game mode. Two timers keyed per instance run in sequence. The first
 * plays the out animation after flagDuration minus animOutTime, and the second hides both
 * containers after animOutTime. Each new notification cancels any running timers, so the sequence
 * restarts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelriLix.Module.UI;
using WelriLix.Util.Timers;
using WelriLix.Util.Notify;

/// <summary>
/// 旗帜
/// </summary>
public  class StageFlagNew : MonoBehaviour
{
    [SerializeField]
    private GameObject container = null;
    [SerializeField]
    private GameObject countDonwContainer = null;
    [SerializeField]
    private Text StageText = null;

    public  Image backgroundImage = null;

    [SerializeField]
    private AnimationClip conAnimIn = null;

    [SerializeField]
    private AnimationClip conAnimOut = null;

    [SerializeField]
    private float flagDurationNormal = 2f;//旗帜持续时间
    [SerializeField]
    private float flagDurationArena = 4f;
    [SerializeField]
    private float flagDurationSkyTower = 3f;
    /// <summary>
    /// Holds the duration picked for the current show; modes other than the three handled keep the
    /// last value picked.
    /// </summary>
    private float flagDuration = 2f;

    [SerializeField]
    private float animOutTime = 0;//结束动画播放时间

    private int hashcode;
    private string showTimeW;
    private string hideTimeW;

    private bool isPvpArena = false;


    private string stageName = string.Empty;

    private void Awake()
    {
        // The hash code suffix gives each instance its own timer keys, so two flags do not cancel
        // each other's timers.
        hashcode = this.GetHashCode();
        showTimeW = "battle_stage_flagShow" + hashcode;
        hideTimeW = "battle_stage_flagHide" + hashcode;

        container.SetActive(false);
        countDonwContainer.SetActive(false);
    }

    private void Start()
    {
        NotifyMgr.AddListener<GameSystem.GameModeType>("game_stage_show_begin", ShowStageBegin);//开始副本（包括boss）
        
    }

    private void OnDestroy()
    {
        NotifyMgr.RemoveListener<GameSystem.GameModeType>("game_stage_show_begin", ShowStageBegin);
        container.SetActive(false);
        countDonwContainer.SetActive(false);
    }

    #region 关卡信息
    /// <summary>
    /// 当关卡开始时，走这个逻辑
    /// </summary>
    private void ShowStageBegin(GameSystem.GameModeType typ)
    {
        container.SetActive(true);
        countDonwContainer.SetActive(false);
        if (backgroundImage != null)
        {
            backgroundImage.color = Color.white;
        }
        isPvpArena = false;
        stageName = DataParserHelper.getMessage(4900);//战斗开始
        if (typ == GameSystem.GameModeType.Singleplay)
        {
            this.flagDuration = flagDurationNormal;
            string showText = DataParserHelper.getMessage(4901);
            // Any %num% in the message is replaced by the current stage's display level.
            stageName = showText.Replace("%num%", GameSystem.StageManager.Instance.CurrentStage.DisplayLevel.ToString());
        }
        else if (typ == GameSystem.GameModeType.PVPArena)
        {
            isPvpArena = true;
            this.flagDuration = flagDurationArena;
            stageName = DataParserHelper.getMessage(4900);//战斗开始
            // The arena shows the countdown container in place of the banner container.
            container.SetActive(false);
            countDonwContainer.SetActive(true);
        }
        else if (typ == GameSystem.GameModeType.SkyTower)
        {
            this.flagDuration = flagDurationSkyTower;
            stageName = DataParserHelper.getMessage(4900);//战斗开始
        }
        StageText.text = stageName;
        // Clamping keeps flagDuration minus animOutTime from going negative before the cast to
        // uint, and the clamped value stays in the field for later shows.
        if (animOutTime > flagDuration)
        {
            animOutTime = flagDuration;
        }
        if (container != null)
        {
            UIAnimPlayer.Play(container, conAnimIn);
            if (CameraManager.Instance.MainCamera.mainCamera.enabled)
                AudioManager.Instance.PlaySE("event:/ui/show_level", Vector3.zero);
        }
        // Cancelling both keys lets a repeated notification restart the banner from the beginning.
        if (TimeWatcher.instance.ContainKey(showTimeW))
        {
            TimeWatcher.instance.RemoveWatcher(showTimeW);
        }
        if (TimeWatcher.instance.ContainKey(hideTimeW))
        {
            TimeWatcher.instance.RemoveWatcher(hideTimeW);
        }
        // In normal mode, with flagDuration 2 and animOutTime 0.5, the out animation plays at 1500
        // ms and the containers are hidden 500 ms later, 2 s after the start.
        TimeWatcher.instance.AddWatcher(showTimeW, (uint)((flagDuration - animOutTime) * 1000), false, delegate ()
        {
            if (TimeWatcher.instance.ContainKey(showTimeW))
            {
                TimeWatcher.instance.RemoveWatcher(showTimeW);
            }
            if (container != null)
            {
                UIAnimPlayer.Play(container, conAnimOut);
                if (CameraManager.Instance.MainCamera.mainCamera.enabled)
                    AudioManager.Instance.PlaySE("event:/ui/show_level_end", Vector3.zero);
                // The hide timer starts only once the out animation begins, so the two delays add
                // up to flagDuration.
                TimeWatcher.instance.AddWatcher(hideTimeW, (uint)(animOutTime * 1000), false, delegate ()
                {
                    if (TimeWatcher.instance.ContainKey(hideTimeW))
                    {
                        TimeWatcher.instance.RemoveWatcher(hideTimeW);
                    }
                    if (container != null)
                    {
                        container.SetActive(false);
                    }
                    // Both containers are hidden here, which also closes the arena countdown.
                    if (countDonwContainer)
                    {
                        countDonwContainer.SetActive(false);
                    }
                });

            }
        });
    }

    #endregion
}
