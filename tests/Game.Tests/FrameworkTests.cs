/*
 * Checks framework pieces one by one. These are the notification hub's typed listeners, coroutine
 * Jobs on the scaled and real clocks, killing and pausing Jobs, a one-shot TimeWatcher, database
 * loading and object-pool reuse. Frame counts assume 30 frames per second, so 45 frames are 1.5
 * seconds.
 */
using System.Collections;
using GameSystem;
using UnityEngine;
using UnityEngine.Headless;
using Utility.JobSystem;
using WelriLix.Util.Notify;
using WelriLix.Util.Timers;
using Xunit;

public class FrameworkTests
{
    [Fact]
    public void NotificationReachesTypedListenersUntilRemoved()
    {
        string got = null;
        int calls = 0;
        // Counts calls and records the last arguments, so a second matching broadcast, or one
        // after removal, would show.
        System.Action<int, string> onEvent = (n, s) => { calls++; got = s + n; };
        NotifyMgr.AddListener("fw_test_event", onEvent);

        NotifyMgr.Broadcast("fw_test_event", 7, "x");
        // A broadcast with other argument types is not this listener's.
        NotifyMgr.Broadcast("fw_test_event", 7);
        Assert.Equal("x7", got);
        Assert.Equal(1, calls);

        NotifyMgr.RemoveListener("fw_test_event", onEvent);
        NotifyMgr.Broadcast("fw_test_event", 8, "y");
        Assert.Equal(1, calls);
    }

    /// <summary>
    /// The done flag is an array because iterator methods cannot take ref or out parameters. Each
    /// helper yields once and then sets element 0.
    /// </summary>
    static IEnumerator Wait(YieldInstruction wait, bool[] done)
    {
        yield return wait;
        done[0] = true;
    }

    static IEnumerator WaitReal(float seconds, bool[] done)
    {
        yield return new WaitForRealSeconds(seconds);
        done[0] = true;
    }

    [Fact]
    public void JobWaitsOnGameClockAndRealClock()
    {
        GameWorld.Reset();
        // At half speed, 45 frames (1.5 s real) give 0.75 s of game time. The scale is set back to
        // 1 at the end for the tests that follow.
        Time.timeScale = 0.5f;
        bool[] scaled = new bool[1];
        bool[] real = new bool[1];
        Job.Make(Wait(new WaitForSeconds(1f), scaled));
        Job.Make(WaitReal(1f, real));

        Engine.Run(45);   // 1.5 s real, 0.75 s of game time
        Assert.True(real[0]);
        Assert.False(scaled[0]);
        Engine.Run(20);   // game time past 1 s
        Assert.True(scaled[0]);
        Time.timeScale = 1f;
    }

    [Fact]
    public void KilledJobStopsAndPausedJobWaits()
    {
        GameWorld.Reset();
        bool[] killed = new bool[1];
        bool[] paused = new bool[1];
        // Waiting on null takes one frame, so an unhindered job finishes within two frames.
        Job k = Job.Make(Wait(null, killed));
        Job p = Job.Make(Wait(null, paused));
        k.KillJob();
        p.PauseJob();
        // Ten frames is far beyond the single frame either job needs, so a false flag means kill
        // or pause held.
        Engine.Run(10);
        Assert.False(killed[0]);
        Assert.False(paused[0]);

        p.UnPauseJob();
        Engine.Run(2);
        Assert.True(paused[0]);
        Assert.False(killed[0]);
    }

    [Fact]
    public void TimeWatcherFiresOnceAfterItsDelay()
    {
        GameWorld.Reset();
        int fired = 0;
        // The delay is 500. Ten frames (0.33 s) fall short of it, and 40 frames (1.33 s) pass it.
        TimeWatcher.instance.AddWatcher("fw_test_watch", 500, false, () => fired++, true);
        Engine.Run(10);   // 0.33 s
        Assert.Equal(0, fired);
        Engine.Run(30);
        Assert.Equal(1, fired);
        // After firing once, the watcher's key is gone.
        Assert.False(TimeWatcher.instance.ContainKey("fw_test_watch"));
    }

    [Fact]
    public void DatabaseManagerLoadsEveryDatabaseFromResources()
    {
        GameWorld.Reset();
        DatabaseManager.Instance.InitDatabases();
        Assert.True(Engine.RunUntil(() => DatabaseManager.Instance.Inited, 300));
        // A null entry would mean a database slot left unloaded.
        Assert.DoesNotContain(null, DatabaseManager.Instance.Databases);
        Assert.NotNull(CharacterDatabase.Instance);
    }

    [Fact]
    public void PoolHandsBackARecycledObject()
    {
        StatModifier first = ObjectPool<StatModifierBaseAdd>.Instance.GetObjectFromPool();
        first.Recycle();
        // Recycled twice, yet the object is handed out only once after that: the third get is a
        // new object.
        first.Recycle();
        // GetInstance() and Instance reach the same pool, since the object recycled through one
        // comes back through the other.
        StatModifier second = ObjectPool<StatModifierBaseAdd>.GetInstance().GetObjectFromPool();
        StatModifier third = ObjectPool<StatModifierBaseAdd>.Instance.GetObjectFromPool();
        Assert.Same(first, second);
        Assert.NotSame(second, third);
    }
}
