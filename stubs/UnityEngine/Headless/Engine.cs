// Stand-in for the Unity engine: the headless player loop (one fixed-step frame at a time) and its reset.
using System;
using System.Collections.Generic;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine.Headless
{
    public static class Engine
    {
        // Game time of one frame, before Time.timeScale.
        public const float FrameTime = 1f / 30f;

        public static void Reset() { Reset(null); }

        // Destroys every object and resets time, input, scenes, prefs and the asset cache.
        public static void Reset(string persistentDataPath)
        {
            Runtime.Clear();
            Scheduler.Clear();
            Physics.Clear();
            Assets.Clear();
            SceneManager.Reset();
            Time.Reset();
            Input.Reset();
            GUI.s_Pressed = null;
            GUI.s_Typed.Clear();
            GUI.BeginPass();
            Random.InitState(0);
            Screen.SetResolution(1280, 720, false);
            PlayerPrefs.Forget();
            if (persistentDataPath != null) Application.s_PersistentDataPath = persistentDataPath;
        }

        // The application quits: OnApplicationQuit on every live script, then every object is destroyed.
        public static void Quit()
        {
            foreach (var c in Runtime.LiveComponents())
                if (c is MonoBehaviour && c.m_Awoken && !c.m_Destroyed) Messages.Call(c, "OnApplicationQuit");
            Runtime.Clear();
            Scheduler.Clear();
        }

        static IEnumerable<MonoBehaviour> Active()
        {
            foreach (var c in Runtime.LiveComponents())
            {
                var mb = c as MonoBehaviour;
                if (mb != null && !mb.m_Destroyed && mb.m_OnEnableCalled) yield return mb;
            }
        }

        static void RunStarts()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                bool any = false;
                foreach (var mb in Active())
                {
                    if (mb.m_Started || !mb.m_OnEnableCalled || mb.m_Destroyed) continue;
                    mb.m_Started = true;
                    any = true;
                    Messages.Call(mb, "Start");
                }
                if (!any) return;
            }
        }

        static void Call(string message)
        {
            foreach (var mb in Active())
                if (mb.m_Started && mb.m_OnEnableCalled && !mb.m_Destroyed) Messages.Call(mb, message);
        }

        // Runs one frame: scene loads, Start, FixedUpdate, physics triggers, Update, coroutines, Invoke,
        // navigation, animators, LateUpdate, OnGUI and the destroy queue.
        public static void Step()
        {
            WWW.WaitPending();
            Input.BeginFrame();
            Time.s_FrameCount++;
            // Every frame advances exactly FrameTime of unscaled time, however long the step
            // really took, so deltaTime stays constant here; Unity measures the real duration of
            // each frame.
            Time.s_UnscaledDeltaTime = FrameTime;
            Time.s_UnscaledTime += FrameTime;
            Time.s_DeltaTime = FrameTime * Time.s_TimeScale;
            Time.s_Time += Time.s_DeltaTime;

            SceneManager.ProcessPending();
            RunStarts();

            Time.s_InFixed = true;
            try
            {
                int fixedSteps = 0;
                // Catch-up is capped at 10 fixed steps per frame, after which fixed time jumps
                // straight to game time; Unity instead bounds catch-up through
                // Time.maximumDeltaTime.
                while (Time.s_FixedTime + Time.s_FixedDeltaTime <= Time.s_Time && fixedSteps++ < 10)
                {
                    Time.s_FixedTime += Time.s_FixedDeltaTime;
                    Call("FixedUpdate");
                    Physics.Step();
                }
                if (fixedSteps >= 10) Time.s_FixedTime = Time.s_Time;
            }
            finally
            {
                Time.s_InFixed = false;
            }

            Call("Update");
            Scheduler.Tick();

            float dt = Time.s_DeltaTime;
            foreach (var c in Runtime.LiveComponents())
            {
                if (c.m_Destroyed || !c.m_OnEnableCalled) continue;
                var agent = c as NavMeshAgent;
                if (agent != null) agent.EngineUpdate(dt);
            }
            foreach (var c in Runtime.LiveComponents())
            {
                if (c.m_Destroyed || !c.m_OnEnableCalled) continue;
                var anim = c as Animator;
                if (anim != null) anim.EngineUpdate(dt);
            }

            Call("LateUpdate");

            GUI.BeginPass();
            Call("OnGUI");
            GUI.s_Pressed = null;
            GUI.s_Typed.Clear();

            Runtime.ProcessDestroyQueue();
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }

        // Steps until done() holds or maxFrames ran; returns done().
        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (done()) return true;
                Step();
            }
            return done();
        }

        public static string Command(string line) { return Commands.Run(line); }
    }
}
