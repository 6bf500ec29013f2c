/*
 * Routes game audio through FMOD Studio and an optional Unity AudioMixer: it plays events by path
 * or by config-table id, fades between the battle and main-town music buses, and applies on/off
 * switches and volumes to FMOD buses and VCAs. Volumes are kept as linear 0–1 values for FMOD
 * faders and converted to decibels for the mixer. Volume changes made before LoadAudio has
 * finished loading the master bank are held in pending fields and replayed once loading completes.
 * Events that are not one-shots are tracked by an integer handle until StopSE releases them, and
 * Update periodically plays sounds from living monsters while the main camera is enabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Audio;
using Utility.JobSystem;

public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance;
    public UnityEngine.Audio.AudioMixer masterMixer;

    public bool LogButton = false;
    public bool Skip_Default_Button_Sound = false;

    /// <summary>
    /// Bounds, in seconds, of the random wait between monster sound rounds in Update; a new wait is
    /// drawn each time the timer restarts from zero.
    /// </summary>
    public float MARandomTimeMin = 2f;
    public float MARandomTimeMax = 4f;
    /// <summary>
    /// Chance from 0 to 1 that each eligible monster plays its sound in a round;
    /// MASameTimePlayCount caps how many play per round.
    /// </summary>
    public float MAPlayRate = 0.8f;
    public int MASameTimePlayCount = 2;

    /// <summary>
    /// The current round's drawn wait and the time accumulated toward it; an accumulator of exactly
    /// zero means a new wait must be drawn.
    /// </summary>
    float MA_Random_Time;
    float MA_Random_DeltaTime;

    
    //暂时的FMOD Event配置
    string[] SEPaths = new string[] { "vca:/sfx" };
    string[] BattleSEPaths = new string[] {"bus:/charactor", "bus:/weapon_whoosh", "bus:/weapon_impact", "bus:/monster"};
    string[] BGMPaths = new string[] { "bus:/music","bus:/maintown_music" };
    string[] vcaPaths = new string[] { "vca:/music"  };
    string AMBPath = "bus:/AMB";

    bool battleSEenable = true;

    bool fmodinitOK = false;      // FMOD初始化进度

    //音量存储
    private float _seVolume = 0;
    private float _bgmVolume = 0;
    /// <summary>
    /// Pending volumes set before FMOD finished loading; -1 means nothing is pending, so valid
    /// volumes are expected to be zero or above.
    /// </summary>
    private float todo_SEVolume = -1f;
    private float todo_BGMVolume = -1f;

    //切换BGM的时间，以及等待的时间
    float _switchBGM_time = 1.5f;
    /// <summary>
    /// Delay before a fade-in starts ramping, while the fade-out started alongside it begins at
    /// once.
    /// </summary>
    float _wating_switchBGM_time = 1f;
    /// <summary>
    /// Flipped by SwitchBGMType; each fade coroutine records it at start and stops as soon as it
    /// changes, so a newer switch cancels older fades.
    /// </summary>
    bool mt_faderin = false;

    /// <summary>
    /// Next handle for PlaySE; it is static, so handles keep increasing across instances, while
    /// Index_Instance maps live handles to their event instances until StopSE removes them.
    /// </summary>
    static int MAXIndex = 0;
    Dictionary<int, FMOD.Studio.EventInstance> Index_Instance = new Dictionary<int, FMOD.Studio.EventInstance>();

    #region Volume Property

    public float SEVolume
    {
        get
        {
            return _seVolume;
        }
        set
        {
            _seVolume = value;
        }
    }

    public float BGMVolume
    {
        get
        {
            return _bgmVolume;
        }
        set
        {
            _bgmVolume = value;
        }
    }

    /// <summary>
    /// Log 0-1 -80-0
    /// </summary>
    private float SEVolInternal
    {
        get
        {
            if (SEVolume == 0)
                return -80;
            // Natural-log conversion to decibels, clamped to -80..0: 1 gives 0, 0.5 gives about
            // -13.9, and values above 1 clamp to 0.
            float value = 20f * Mathf.Log(SEVolume);
            value = Mathf.Clamp(value, -80, 0);
            return value;
        }
    }

    /// <summary>
    /// Log 0-1 -80-0
    /// </summary>
    private float BGMVolInternal
    {
        get
        {
            if (BGMVolume == 0)
                return -80;
            // Same conversion as SEVolInternal, driven by BGMVolume.
            float value = 20f * Mathf.Log(BGMVolume);
            value = Mathf.Clamp(value, -80, 0);
            return value;
        }
    }
    #endregion

    #region Property

    public static AudioManager Instance
    {
        get
        {
            // Reuses an AudioManager already in the scene; only when none exists is one created on
            // a new GameObject kept across scene loads and then initialised. A found instance is
            // not passed to DontDestroyOnLoad here.
            if(_instance == null)
            {
                _instance = FindObjectOfType<AudioManager>();
                if(_instance == null)
                {
                    var go = new GameObject("AudioManager");
                    // 这里可以按需求修改不在切场景的时候销毁
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<AudioManager>();
                    _instance.Init();
                }
            }
            return _instance;
        }
    }
    #endregion




    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Resets both stored volumes to full (1); it only touches the fields, not FMOD or the mixer.
    /// </summary>
    public void Init()
    {
        SEVolume = 1;
        BGMVolume = 1;
    }

    #region Play BGM

    public void PlayBGMByEnum(BGMFmodEventEnum bgm)
    {
        sound_config config;

        // The enum value is the config key; an id with no entry plays nothing.
        if(PrototypeStorage.Instance.dict_sound_config.TryGetValue((int)bgm,out config))
            PlayBGM(config.audio);
    }
    #endregion
    #region Play SE

    public void PlayUniversalEventByEnum(UniversalFmodEventEnum se, Vector3 position)
    {
        sound_config config;

        if (PrototypeStorage.Instance.dict_sound_config.TryGetValue((int)se, out config))
            PlaySE(config.audio, position);
    }

    /// <summary>
    /// bgmName=FMOD PathName
    /// </summary>
    /// <param name="bgmName"></param>
    public void PlayBGM(string bgmName)
    {
        MusicManager.Instance.PlayBGM(bgmName);
    }

    public void PlayMainTownBGM(string bgmName)
    {
        MusicManager.Instance.PlayMTBGM(bgmName);
    }

    public void SwitchBGMType(BGMTypeEnum bgmType)
    {
        // Battle music is on BGMPaths[0] and main-town music on BGMPaths[1]; the chosen bus fades
        // in while the other fades out. Picking the same type twice leaves mt_faderin unchanged,
        // so earlier fades keep running beside the new ones. Other values do nothing.
        switch (bgmType)
        {
            case BGMTypeEnum.BATTLE_BGM:
                mt_faderin = false;
                StartCoroutine(FaderInBus(BGMPaths[0]));
                StartCoroutine(FaderOutBus(BGMPaths[1]));
                break;
            case BGMTypeEnum.MAINTOWN_BGM:
                mt_faderin = true;
                StartCoroutine(FaderInBus(BGMPaths[1]));
                StartCoroutine(FaderOutBus(BGMPaths[0]));
                //这里手动播放一次，会顶掉原来bgm
                PlayMainTownBGM("event:/music/bgm_maintown");
                break;
            default:
                break;
        }
    }

    private IEnumerator FaderOutBus(string bus_name)
    {
        if (!CheckFmodEventExist(bus_name))
            yield break;

        bool faderinAtStart;
        System.Guid g; FMOD.Studio.Bus bus; float fadeLevel;

        faderinAtStart = mt_faderin;
        FMODUnity.RuntimeManager.StudioSystem.lookupID(bus_name, out g);
        FMODUnity.RuntimeManager.StudioSystem.getBusByID(g, out bus);

        // Starts from the bus's current fader and subtracts deltaTime/1.5 each frame, so a full
        // fader of 1 reaches 0 after about 1.5 s.
        bus.getFaderLevel(out fadeLevel);

        while(fadeLevel > 0 && faderinAtStart == mt_faderin)
        {
            fadeLevel -= Time.deltaTime/_switchBGM_time ;
            if (fadeLevel < 0)
                fadeLevel = 0;
            bus.setFaderLevel(fadeLevel);
            yield return null;
        }
        yield break;

    }

    private IEnumerator FaderInBus(string bus_name)
    {
        if (!CheckFmodEventExist(bus_name))
            yield break;

        bool faderinAtStart;
        float waitingSum = 0f;
        System.Guid g; FMOD.Studio.Bus bus; float lerpedVolume;

        faderinAtStart = mt_faderin;
        FMODUnity.RuntimeManager.StudioSystem.lookupID(bus_name, out g);
        FMODUnity.RuntimeManager.StudioSystem.getBusByID(g, out bus);

        waitingSum = 0f;
        bus.getFaderLevel(out lerpedVolume);

        // Spends the first second only accumulating time, then raises the fader by deltaTime/1.5
        // per frame up to BGMVolume; going from 0 to 1, it finishes about 2.5 s after starting. A
        // fader above BGMVolume is snapped down to it on the first step after the wait.
        while (lerpedVolume != BGMVolume && faderinAtStart == mt_faderin)
        {
            waitingSum += Time.deltaTime;
            if(waitingSum < _wating_switchBGM_time)
            {
                yield return null;
                continue;
            }

            lerpedVolume += Time.deltaTime / _switchBGM_time;

            if (lerpedVolume > BGMVolume)
                lerpedVolume = BGMVolume;
            bus.setFaderLevel(lerpedVolume);
            yield return null;
        }
        yield break;

    }

    /// <summary>
    /// Returns index 播放的SE不是一次性的需要index 手动释放
    /// </summary>
    /// <param name="seName"></param>
    /// <returns></returns>
    public int PlaySE(string seName, Vector3 position)
    {
        int retIndex = -1;

        if (seName == string.Empty)
            return retIndex;

        // An empty name has already returned -1; a null name passes that check and reaches
        // StartsWith. Names without the event:/ prefix get it added, so both forms are accepted.
        if (!seName.StartsWith("event:/"))
        {
            seName = "event:/" + seName;
        }

        if(CheckFmodEventExist(seName))
        {
            var evt = FMODUnity.RuntimeManager.GetEventDescription(seName);
            bool oneShot;
            evt.isOneshot(out oneShot);
            // One-shot events are fired and forgotten and return -1; others get a started instance
            // stored under a new handle, which the caller must later pass to StopSE to stop and
            // release it.
            if(oneShot)
            {
                FMODUnity.RuntimeManager.PlayOneShot(seName, position);
            }
            else
            {
                var ins = FMODUnity.RuntimeManager.CreateInstance(FMODUnity.RuntimeManager.PathToGUID(seName));
                ins.set3DAttributes(FMODUnity.RuntimeUtils.To3DAttributes(position));
                ins.start();

                Index_Instance.Add(MAXIndex,ins);

                retIndex = MAXIndex;

                MAXIndex++;
            }
        }
        return retIndex;
    }

    public void StopSE(int index)
    {
        // Unknown handles, including the -1 from one-shots or a handle already stopped, are
        // ignored; a known instance fades out, is released, then forgotten.
        if (Index_Instance.ContainsKey(index))
        {
            Index_Instance[index].stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            Index_Instance[index].release();
            Index_Instance.Remove(index);
        }
    }

    public int PlayUISE(UIFmodEventEnum uiFmodEvent)
    {
        int eventId = (int)uiFmodEvent;
        sound_config audioInfo;
        // Missing config ids return -1; UI sounds are placed at the world origin.
        if (PrototypeStorage.Instance.dict_sound_config.TryGetValue(eventId, out audioInfo))
            return PlaySE(audioInfo.audio, Vector3.zero);
        else
            return -1;
    }

    /// <summary>
    /// Waits the given seconds, then hands the object back to ObjectPool.
    /// </summary>
    IEnumerator PlayAudioJob(GameObject obj, float duration)
    {
        yield return new WaitForSeconds(duration);
        ObjectPool.ReturnObjectToPool(obj);
    }

    public void SetBattleSoundEffectOnOff(bool on)
    {
        // The mixer receives decibels (-80 when off), while the FMOD faders receive the linear
        // SEVolume.
        if (masterMixer != null)
        {
            masterMixer.SetFloat("SEVolume", on ? SEVolInternal : -80f);
        }

        System.Guid guid; FMOD.Studio.Bus bus;
        foreach (var seVca in BattleSEPaths)
        {
            // A bus that is not found ends the loop, so the buses after it keep their level.
            if (!CheckFmodEventExist(seVca))
                break;
            FMODUnity.RuntimeManager.StudioSystem.lookupID(seVca, out guid);
            FMODUnity.RuntimeManager.StudioSystem.getBusByID(guid, out bus);
            bus.setFaderLevel((on ? SEVolume : 0f));
        }

        // Remembered so that SetSoundEffectVolume can hold battle paths at 0 while battle effects
        // are off.
        battleSEenable = on;
    }

    public void SetSoundEffectOnOff(bool on)
    {
        if (masterMixer != null)
        {
            masterMixer.SetFloat("SEVolume", on ? SEVolInternal : -80f);
        }

        System.Guid guid; FMOD.Studio.VCA vca;
        foreach (var sfx_bus in SEPaths)
        {
            // A missing VCA ends this loop too; battleSEenable is left unchanged here.
            if (!CheckFmodEventExist(sfx_bus))
                break;
            FMODUnity.RuntimeManager.StudioSystem.lookupID(sfx_bus, out guid);
            FMODUnity.RuntimeManager.StudioSystem.getVCAByID(guid, out vca);
            vca.setFaderLevel((on ? SEVolume : 0f));
        }
    }

    public void SetAMBOnOff(bool on)
    {
        if (!CheckFmodEventExist(AMBPath))
            return;

        System.Guid guid; FMOD.Studio.Bus bus;
        FMODUnity.RuntimeManager.StudioSystem.lookupID(AMBPath, out guid);
        FMODUnity.RuntimeManager.StudioSystem.getBusByID(guid, out bus);
        // Ambience follows the sound-effect volume, not BGMVolume.
        bus.setFaderLevel((on ? SEVolume : 0f));
    }

    public void SetMusicOnOff(bool on)
    {
        if (masterMixer != null)
        {
            masterMixer.SetFloat("BGMVolume", on ? BGMVolInternal : -80f);
        }

        System.Guid guid; FMOD.Studio.VCA vca;
        foreach (var vca_entity in vcaPaths)
        {
            // The loop walks vcaPaths and sets faders to BGMVolume, so the FMOD side tracks the
            // BGM settings.
            if (!CheckFmodEventExist(vca_entity))
                continue;
            FMODUnity.RuntimeManager.StudioSystem.lookupID(vca_entity, out guid);
            FMODUnity.RuntimeManager.StudioSystem.getVCAByID(guid, out vca);
            vca.setFaderLevel((on ? BGMVolume : 0f));
        }

    }

    public void SetSoundEffectVolume(float volume)
    {
        SEVolume = volume;

        if (masterMixer != null)
        {
            masterMixer.SetFloat("SEVolume", SEVolInternal);
        }

        if(!fmodinitOK)
        {
            todo_SEVolume = SEVolume;
            return;
        }

        float todo_volume;
        System.Guid guid; FMOD.Studio.VCA vca; 
        foreach (var vca_entity in SEPaths)
        {
            if (!CheckFmodEventExist(vca_entity))
                continue;
            todo_volume = SEVolume;
            // Paths also listed in BattleSEPaths are held at 0 while battle effects are off.
            if (!battleSEenable && System.Array.IndexOf(BattleSEPaths, vca_entity) != -1)
                todo_volume = 0f;
            
            FMODUnity.RuntimeManager.StudioSystem.lookupID(vca_entity, out guid);
            FMODUnity.RuntimeManager.StudioSystem.getVCAByID(guid, out vca);
            vca.setFaderLevel(todo_volume);
        }

    }

    public void SetBGMVolume(float volume)
    {
        BGMVolume = volume;

        if (masterMixer != null)
        {
            masterMixer.SetFloat("BGMVolume", BGMVolInternal);
        }

        if (!fmodinitOK)
        {
            todo_BGMVolume = BGMVolume;
            return;
        }


        System.Guid guid; FMOD.Studio.VCA vca;
        foreach (var vca_entity in vcaPaths)
        {
            // A missing VCA stops the loop here, whereas SetMusicOnOff skips it and continues.
            if (!CheckFmodEventExist(vca_entity))
                break;
            FMODUnity.RuntimeManager.StudioSystem.lookupID(vca_entity, out guid);
            FMODUnity.RuntimeManager.StudioSystem.getVCAByID(guid, out vca);
            vca.setFaderLevel(BGMVolume);
        }
    }

    public void LoadAudio()
    {
        Job.Make(LoadAudioJob());
    }

    IEnumerator LoadAudioJob()
    {
        // Loads the master bank, with the second argument set to true, and polls each frame until
        // no bank is loading.
        FMODUnity.RuntimeManager.LoadBank("Master Bank", true);
        while (FMODUnity.RuntimeManager.AnyBankLoading())
            yield return null;
        GameEntrance.Instance.AudioLoadComplete();
        // The flag is set before the pending volumes are replayed; otherwise the setters would
        // just park them again. Resetting each slot to -1 marks it as consumed.
        fmodinitOK = true;
        if (todo_BGMVolume > -1f)
        {
            this.SetBGMVolume(todo_BGMVolume);
            todo_BGMVolume = -1f;
        }
        if (todo_SEVolume > -1f)
        {
            this.SetSoundEffectVolume(todo_SEVolume);
            todo_SEVolume = -1f;
        }
    }

    public static bool CheckFmodEventExist(string path)
    {
        System.Guid g;
        // Only ERR_EVENT_NOTFOUND counts as missing; any other lookup result, error or not,
        // returns true. It is also used for bus and VCA paths.
        FMOD.RESULT result = FMODUnity.RuntimeManager.StudioSystem.lookupID(path, out g);
        if (result == FMOD.RESULT.ERR_EVENT_NOTFOUND)
        {
            return false;
        }
        return true;
    }

    #endregion

    void Update()
    {
        //场景切换时会自动设定Camera.enable = false，需要聚焦在战斗再生效
        if (!CameraManager.Instance.MainCamera.mainCamera.enabled)
        {
            // Returning before the timer advances pauses the countdown rather than resetting it.
            return;
        }

        // A zero accumulator marks a fresh round, so a wait between MARandomTimeMin and
        // MARandomTimeMax is drawn, for example 3.2 s with the defaults.
        if(MA_Random_DeltaTime == 0f)
        {
            MA_Random_Time = UnityEngine.Random.Range(MARandomTimeMin,MARandomTimeMax);
        }

        MA_Random_DeltaTime += Time.deltaTime;
        if(MA_Random_DeltaTime > MA_Random_Time)
        {
            // Once the wait elapses, the timer resets and monsters that are not dead are visited
            // in list order. Each one with a non-empty configured sound plays it, with MAPlayRate
            // chance, at its actor's position, and the loop stops once MASameTimePlayCount have
            // played (2 by default).
            int sameTimeCount = 0;
            MA_Random_DeltaTime = 0f;

            if (GameSystem.ActorManager.Instance.Charas.ContainsKey(GameSystem.CharacterType.Monster))
            {
                foreach (var chara in GameSystem.ActorManager.Instance.Charas[GameSystem.CharacterType.Monster])
                {
                    if (chara is GameSystem.Monster && !chara.IsRealDead)
                    {
                        var monster = chara as GameSystem.Monster;
                        if (PrototypeStorage.Instance.dict_monster_config.ContainsKey(monster.MonsterId))
                        {
                            if (PrototypeStorage.Instance.dict_monster_config[monster.MonsterId].sound_effect != string.Empty)
                            {
                                if(UnityEngine.Random.Range(0f,1f) < MAPlayRate)
                                {
                                    Instance.PlaySE(PrototypeStorage.Instance.dict_monster_config[monster.MonsterId].sound_effect, 
                                        monster.OwnerActor.transform.position);
                                    sameTimeCount++;
                                    if (sameTimeCount >= MASameTimePlayCount)
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
