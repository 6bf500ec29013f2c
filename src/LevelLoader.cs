/*
 * Loads scenes through SceneManager inside a Job coroutine and keeps the names of loaded ones in a
 * list. Each frame of a load reports progress first to the call's own callback, then to the
 * OnLoading listeners; at the end it reports 1, records the scene, and fires the complete callback
 * and then OnLoadComplete. A single (non-additive) load clears the list before recording, since it
 * replaces every open scene. UnloadLevel only unloads scenes that are in that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Utility.JobSystem;

/// <summary>
/// Loads levels (scenes) in a job. Each load reports to its own callbacks and to the OnLoading /
/// OnLoadComplete listeners, and the level counts as loaded until UnloadLevel or Release.
/// </summary>
public class LevelLoader
{
    private static LevelLoader _instance;

    public static LevelLoader Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LevelLoader();
            }
            return _instance;
        }
    }

    public event EventHandler<LevelLoadProgressEventArgs> OnLoading;
    public event EventHandler<LevelLoadCompleteEventArgs> OnLoadComplete;

    private List<string> _loadedLevels = new List<string>();

    public bool IsSceneLoaded(string levelName)
    {
        return _loadedLevels.Contains(levelName);
    }

    public void LoadLevelAsync(string levelName, bool isAdditive)
    {
        LoadLevelAsync(levelName, null, null, isAdditive);
    }

    public void LoadLevelAsync(string levelName, EventHandler<LevelLoadProgressEventArgs> progressCallback, EventHandler<LevelLoadCompleteEventArgs> completeCallback, bool isAdditive)
    {
        // Returns at once; the job runs the load up to its first yield now and the rest on later
        // frames.
        Job.Make(LoadLevelJob(levelName, progressCallback, completeCallback, isAdditive));
    }

    private IEnumerator LoadLevelJob(string levelName, EventHandler<LevelLoadProgressEventArgs> progressCallback, EventHandler<LevelLoadCompleteEventArgs> completeCallback, bool isAdditive)
    {
        AsyncOperation op = SceneManager.LoadSceneAsync(levelName, isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single);
        // The loop reports op.progress while loading; the report after it is always 1, so
        // listeners see the load finish.
        while (!op.isDone)
        {
            Progress(levelName, op.progress, progressCallback);
            yield return null;
        }
        Progress(levelName, 1f, progressCallback);

        if (!isAdditive)
        {
            _loadedLevels.Clear();
        }
        // An additive load of a name already listed adds no duplicate, so one UnloadLevel removes
        // it.
        if (!_loadedLevels.Contains(levelName))
        {
            _loadedLevels.Add(levelName);
        }

        LevelLoadCompleteEventArgs arg = new LevelLoadCompleteEventArgs(levelName);
        if (completeCallback != null)
        {
            completeCallback(this, arg);
        }
        if (OnLoadComplete != null)
        {
            OnLoadComplete(this, arg);
        }
    }

    private void Progress(string levelName, float progress, EventHandler<LevelLoadProgressEventArgs> progressCallback)
    {
        LevelLoadProgressEventArgs arg = new LevelLoadProgressEventArgs(levelName, progress);
        if (progressCallback != null)
        {
            progressCallback(this, arg);
        }
        if (OnLoading != null)
        {
            OnLoading(this, arg);
        }
    }

    public void UnloadLevel(string levelName)
    {
        // A name not in the list, or already unloaded, does nothing: Remove returns false and no
        // unload starts.
        if (_loadedLevels.Remove(levelName))
        {
            SceneManager.UnloadSceneAsync(levelName);
        }
    }

    /// <summary>
    /// Forgets every loaded level, before a new scene replaces them all.
    /// </summary>
    public void Release()
    {
        _loadedLevels.Clear();
    }
}
