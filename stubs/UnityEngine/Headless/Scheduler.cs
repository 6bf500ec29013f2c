// Stand-in for the Unity engine: the coroutine and Invoke scheduler of the player loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Headless
{
    internal static class Scheduler
    {
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();

        sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
        }

        // per coroutine: when it was suspended and on what
        sealed class WaitState
        {
            public int frame;
            public float until;
        }

        static readonly Dictionary<Coroutine, WaitState> s_Wait = new Dictionary<Coroutine, WaitState>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (!Object.Alive(owner) || ReferenceEquals(owner.m_GameObject, null) || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + (Object.Alive(owner) ? owner.name : "null") + "' is inactive!");
                return null;
            }
            var co = new Coroutine();
            co.m_Owner = owner;
            co.m_Routine = routine;
            co.m_Stack.Add(routine);
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            co.m_Stack.Clear();
            s_Wait.Remove(co);
        }

        static void Advance(Coroutine co)
        {
            while (co.m_Stack.Count > 0 && !co.m_Done)
            {
                var top = co.m_Stack[co.m_Stack.Count - 1];
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(co);
                    return;
                }
                if (co.m_Done) return;
                if (!moved)
                {
                    co.m_Stack.RemoveAt(co.m_Stack.Count - 1);
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator)
                {
                    co.m_Stack.Add((IEnumerator)y);
                    // a CustomYieldInstruction (WWW among them) is first asked on the next frame, so a reply
                    // already in never resumes the routine inside the call that started it
                    if (y is CustomYieldInstruction)
                    {
                        co.m_Wait = null;
                        s_Wait[co] = new WaitState { frame = Time.frameCount };
                        return;
                    }
                    continue;
                }
                co.m_Wait = y;
                var ws = new WaitState { frame = Time.frameCount };
                var wfs = y as WaitForSeconds;
                if (wfs != null) ws.until = Time.time + wfs.m_Seconds;
                s_Wait[co] = ws;
                return;
            }
            Finish(co);
        }

        // What a suspended coroutine waits on: a frame (null or anything else), game seconds,
        // another coroutine, or an operation; a CustomYieldInstruction or WWW sits on the stack itself.
        static bool Ready(Coroutine co)
        {
            WaitState ws;
            if (!s_Wait.TryGetValue(co, out ws)) return false;
            var y = co.m_Wait;
            if (Time.frameCount <= ws.frame) return false;
            if (y is WaitForSeconds) return Time.time >= ws.until;
            var c = y as Coroutine;
            if (c != null) return c.m_Done;
            var op = y as AsyncOperation;
            if (op != null) return op.isDone;
            // Any other yielded object resumes the routine on the next frame's Tick, after Update;
            // in Unity a WaitForEndOfFrame resumes after rendering of the same frame and a
            // WaitForFixedUpdate after the next fixed step, so both would be treated alike here.
            return true;
        }

        internal static void Tick()
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                var owner = co.m_Owner;
                if (!Object.Alive(owner) || !owner.m_GameObject.activeInHierarchy) { Finish(co); continue; }
                if (!Ready(co)) continue;
                s_Wait.Remove(co);
                co.m_Wait = null;
                Advance(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
            foreach (var inv in s_Invokes.ToArray())
            {
                if (!Object.Alive(inv.owner)) { s_Invokes.Remove(inv); continue; }
                if (Time.time < inv.due || !s_Invokes.Contains(inv)) continue;
                s_Invokes.Remove(inv);
                if (!Messages.Call(inv.owner, inv.method))
                    Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (var co in s_Coroutines.ToArray())
                if (ReferenceEquals(co.m_Owner, owner)) Finish(co);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            s_Invokes.Add(new InvokeEntry { owner = owner, method = method, due = Time.time + time });
        }

        internal static void Clear()
        {
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Wait.Clear();
        }
    }
}
