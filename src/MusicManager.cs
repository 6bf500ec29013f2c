/*
 * Plays background music through FMOD event instances, caching one instance per event path in two
 * dictionaries, a main one and an "MT" one, so repeat requests reuse it. Each track change
 * remembers the previous instance. The main path crossfades it out over two seconds in a job,
 * while the MT path stops it at once with FMOD's fade-out. Start registers callbacks on game-mode
 * events and notifications that choose the track, mostly through AudioManager. ispvp records that
 * an arena match is running until the win or lose callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utility;
using Utility.JobSystem;
using GameSystem;
using FMODUnity;

public class MusicManager : MonoBehaviour
{
    public string BGMBattle_FmodEvent;
    public string BGMWin_FmodEvent;
    public string BGMGameOver_FmodEvent;
    public string BGMBoss_FmodEvent;
    public string BGMPVP_FmodEvent;

    private static MusicManager _instance;

    /// <summary>
    /// Keys are full event paths; each instance is created once and kept for reuse.
    /// </summary>
    private Dictionary<string, FMOD.Studio.EventInstance> dict_BGM_Fmod_Events = new Dictionary<string, FMOD.Studio.EventInstance>();
    private Dictionary<string, FMOD.Studio.EventInstance> dict_MT_BGM_Fmod_Events = new Dictionary<string, FMOD.Studio.EventInstance>();
    
    /// <summary>
    /// Previous and active main tracks; FadeOutJobFmod reads both when it starts.
    /// </summary>
    private FMOD.Studio.EventInstance lastBGM_FmodEvent;
    private FMOD.Studio.EventInstance currentBGM_FmodEvent;

    private FMOD.Studio.EventInstance lastMTBGM_FmodEvent;
    private FMOD.Studio.EventInstance currentMTBGM_FmodEvent;

    /// <summary>
    /// State for the AudioSource path, used only by the private PlayBGM overload.
    /// </summary>
    private AudioSource lastBGM;
    private AudioSource currentBGM;

    /// <summary>
    /// Set only in the PVPArena mode. It makes the win callback play the reward sound instead of
    /// win music, and it is cleared at win or game over.
    /// </summary>
    private bool ispvp = false;


    public static MusicManager Instance
    {
        get
        {
            return _instance;
        }
    }

    // Use this for initialization
    void Start()
    {
        // A newer manager replaces the old one; Destroy removes the older component, not its
        // GameObject.
        if (_instance != null && _instance != this)
        {
            GameObject.Destroy(_instance);
        }

        _instance = this;

        // pve boss
        GameModeSingleplay.Instance.OnFightBoss += OnFightBossCallback;
        //pve 
        GameModeSingleplay.Instance.OnLevelInitComplete += OnGameStartCallback;
        //pvp
        GameModePVPArena.Instance.OnLevelInitComplete += OnPVPStartCallback;
        // The sky tower reuses the PVP start handler and so plays PVP music, but ispvp stays false
        // there.
        GameModeSkyTower.Instance.OnLevelInitComplete += OnPVPStartCallback;
        WelriLix.Util.Notify.NotifyMgr.AddListener("game_level_complete_show_end", OnLevelCompleteCallback);
        WelriLix.Util.Notify.NotifyMgr.AddListener("game_game_lose", OnGameOverCallback);
    }

    public void StopBGM()
    {
        // Both layers stop with fade-out allowed; the cached instances stay in the dictionaries.
        currentBGM_FmodEvent.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        currentMTBGM_FmodEvent.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
    }
    public void PlayBGM(string bgm_event)
    {
        if (bgm_event == string.Empty)
        {
            return;
        }
        else
        {
            if (!bgm_event.StartsWith("event:/"))
            {
                // Paths are normalised before lookup, so "Music/Battle" and "event:/Music/Battle"
                // share one cache entry.
                bgm_event = "event:/" + bgm_event;
            }
        }
        
        if (!dict_BGM_Fmod_Events.ContainsKey(bgm_event))
        {
            // Unknown paths return without being cached, so a bad name is checked again on every
            // call.
            if (AudioManager.CheckFmodEventExist(bgm_event) == false)
            {
                return;
            }
            
            var fmod_event = RuntimeManager.CreateInstance(bgm_event);
            dict_BGM_Fmod_Events.Add(bgm_event, fmod_event);
        }
        
        //play
        if (!dict_BGM_Fmod_Events.ContainsKey(bgm_event))
        {
            return;
        }
        // The old track is remembered only when the request switches to a different instance, so
        // that it can be faded out.
        if (currentBGM_FmodEvent != null && !currentBGM_FmodEvent.Equals(dict_BGM_Fmod_Events[bgm_event]))
        {
            lastBGM_FmodEvent = currentBGM_FmodEvent;
        }
        FMOD.Studio.PLAYBACK_STATE playback_state;
        dict_BGM_Fmod_Events[bgm_event].getPlaybackState(out playback_state);
        // A track already playing is not restarted, which keeps repeat requests from jumping back
        // to its start.
        if (playback_state != FMOD.Studio.PLAYBACK_STATE.PLAYING)
        {
            dict_BGM_Fmod_Events[bgm_event].start();
            currentBGM_FmodEvent = dict_BGM_Fmod_Events[bgm_event];
        }

        // The crossfade job starts on every call and works on whichever last and current instances
        // are set at this moment.
        Job.Make(FadeOutJobFmod(2));
    }

    public void PlayMTBGM(string bgm_event)
    {
        // Unlike PlayBGM there is no empty check or "event:/" prefixing here, so the path is used
        // exactly as given.
        if (!dict_MT_BGM_Fmod_Events.ContainsKey(bgm_event))
        {
            if (AudioManager.CheckFmodEventExist(bgm_event) == false)
            {
                return;
            }

            var fmod_event = RuntimeManager.CreateInstance(bgm_event);
            dict_MT_BGM_Fmod_Events.Add(bgm_event, fmod_event);
        }

        //play
        if (!dict_MT_BGM_Fmod_Events.ContainsKey(bgm_event))
        {
            return;
        }
        if (currentMTBGM_FmodEvent != null && !currentMTBGM_FmodEvent.Equals(dict_MT_BGM_Fmod_Events[bgm_event]))
        {
            lastMTBGM_FmodEvent = currentMTBGM_FmodEvent;
            // Unlike the main layer, the previous MT track is stopped right away rather than
            // crossfaded.
            lastMTBGM_FmodEvent.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        }
        FMOD.Studio.PLAYBACK_STATE playback_state;
        dict_MT_BGM_Fmod_Events[bgm_event].getPlaybackState(out playback_state);
        if (playback_state != FMOD.Studio.PLAYBACK_STATE.PLAYING)
        {
            dict_MT_BGM_Fmod_Events[bgm_event].start();
            currentMTBGM_FmodEvent = dict_MT_BGM_Fmod_Events[bgm_event];
            // A started track is set to full volume each time it starts.
            currentMTBGM_FmodEvent.setVolume(1);
        }
    }

    private void PlayBGM(AudioSource bgm)
    {
        if (bgm == null)
        {
            return;
        }
        // The outgoing source fades over one second while the new one starts at full volume.
        if (currentBGM != null && currentBGM != bgm)
        {
            FadeOutBGM(currentBGM, 1f);
            lastBGM = currentBGM;
        }
        if (!bgm.isPlaying)
        {
            bgm.Play();
            currentBGM = bgm;
            currentBGM.volume = 1;
        }
    }

    private void FadeOutBGM(AudioSource bgm, float seconds)
    {
        Job.Make(FadeOutJob(bgm, seconds));
    }

    private IEnumerator FadeOutJob(AudioSource bgm, float seconds)
    {
        while (bgm.volume > 0)
        {
            // Volume drops by dt/seconds each frame. With seconds set to 1 at 50 frames per second
            // it falls 0.02 a frame and reaches zero after 50 frames; then the source stops.
            bgm.volume -= Time.deltaTime / seconds;
            if (bgm.volume < 0) bgm.volume = 0;
            yield return null;
        }
        bgm.Stop();
    }
    private IEnumerator FadeOutJobFmod(float seconds)
    {
        float lastBGMVolume = 0;
        // Copies are taken at the start so that a later PlayBGM changing the fields does not
        // redirect this fade.
        FMOD.Studio.EventInstance fadingBGM = lastBGM_FmodEvent;
        FMOD.Studio.EventInstance risingBGM = currentBGM_FmodEvent;
        if (fadingBGM != null)
        {
            fadingBGM.getVolume(out lastBGMVolume);
        }
        
        // Example over 2 seconds at 60 fps: each frame lowers the old track by about 0.0083 and
        // raises the new one by the same amount, so the two volumes sum to 1 until the old one
        // reaches 0.
        while (lastBGMVolume > 0)
        {
            lastBGMVolume -= Time.deltaTime / seconds;
            if (lastBGMVolume < 0) lastBGMVolume = 0;
            fadingBGM.setVolume(lastBGMVolume);
            risingBGM.setVolume(1 - lastBGMVolume);
            yield return null;
        }

        // An old track already at volume 0 skips the loop and is only stopped.
        if (fadingBGM != null)
        {
            fadingBGM.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        }

    }

    void OnFightBossCallback(object sender, System.EventArgs args)
    {
        AudioManager.Instance.PlayBGMByEnum(BGMFmodEventEnum.BGM_FMODEVENT_BOSS);
    }

    void OnGameStartCallback(object sender, System.EventArgs args)
    {
        // Sound config ids are stage template ids plus 100000, so template 12 looks up 100012. A
        // missing entry falls back to the default battle music.
        int idBGM = StageManager.Instance.CurrentStage.TemplateId + 100000;
        if (PrototypeStorage.Instance.dict_sound_config.ContainsKey(idBGM))
        {
            PlayBGM(PrototypeStorage.Instance.dict_sound_config[idBGM].audio);
        }
        else
        {
            AudioManager.Instance.PlayBGMByEnum(BGMFmodEventEnum.BGM_FMODEVENT_BATTLE_DEFAULT);
        }
    }

    //stop current and play win
    void OnLevelCompleteCallback()
    {
        // The flag is written before the sound is chosen, in both branches.
        WelriLix.Module.Data.TD.val["Play_BGM_Level_Complete"] = true;
        if (ispvp)
        {
            AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_ARENA_REWARD);
            ispvp = false;
        }
        else
        {
            AudioManager.Instance.PlayBGMByEnum(BGMFmodEventEnum.BGM_FMODEVENT_WIN);
        }
    }

    void OnPVPStartCallback(object sender, System.EventArgs args)
    {
       
        // Only the arena mode sets ispvp, but every mode routed to this handler plays PVP music.
        if (GameModeType.PVPArena == GameRoot.Instance.CurrentGameMode.ModeType)
        {
            ispvp = true;
        }
        AudioManager.Instance.PlayBGMByEnum(BGMFmodEventEnum.BGM_FMODEVENT_PVP);
    }

    void OnGameOverCallback()
    {
        if (ispvp)
        {
            // Clearing the arena flag here means a later level completion plays win music rather
            // than the reward sound.
            ispvp = false;
        }
        AudioManager.Instance.PlayBGMByEnum(BGMFmodEventEnum.BGM_FMODEVENT_GAMEOVER);
    }

}
