// Stand-in for the Unity engine: Animator as a state machine run from a .controller.json (parameters, transitions, StateMachineBehaviours).
using System;
using System.Collections.Generic;
using UnityEngine.Headless;

namespace UnityEngine
{
    internal enum AnimatorControllerParameterType
    {
        Float = 1,
        Int = 3,
        Bool = 4,
        Trigger = 9
    }

    public class RuntimeAnimatorController : Object
    {
        internal readonly Dictionary<string, AnimatorControllerParameterType> m_Parameters = new Dictionary<string, AnimatorControllerParameterType>();
        internal readonly List<ControllerLayer> m_Layers = new List<ControllerLayer>();

        internal RuntimeAnimatorController() { }
    }

    internal sealed class ControllerLayer
    {
        public string name = "Base Layer";
        public string defaultState;
        public readonly List<ControllerState> states = new List<ControllerState>();
        public readonly List<ControllerTransition> anyState = new List<ControllerTransition>();

        public ControllerState Find(string n)
        {
            foreach (var s in states)
                if (s.name == n || name + "." + s.name == n) return s;
            return null;
        }
    }

    internal sealed class ControllerState
    {
        public string name;
        public string tag = "";
        public float length = 1f;
        public float speed = 1f;
        public bool loop;
        public readonly List<KeyValuePair<Type, System.Text.Json.JsonElement?>> behaviours = new List<KeyValuePair<Type, System.Text.Json.JsonElement?>>();
        public readonly List<ControllerTransition> transitions = new List<ControllerTransition>();
    }

    internal sealed class ControllerTransition
    {
        public string to;
        public float? exitTime;
        public readonly List<ControllerCondition> conditions = new List<ControllerCondition>();
    }

    internal sealed class ControllerCondition
    {
        public string parameter;
        public string mode;
        public float threshold;
    }

    public struct AnimatorStateInfo
    {
        internal int m_FullPath;
        internal int m_ShortName;
        internal int m_Tag;
        internal float m_NormalizedTime;

        public bool IsName(string name)
        {
            int h = Animator.StringToHash(name);
            return h == m_FullPath || h == m_ShortName;
        }

        public bool IsTag(string tag) { return Animator.StringToHash(tag) == m_Tag; }

        public float normalizedTime { get { return m_NormalizedTime; } }
    }

    public struct AnimatorClipInfo
    {
        internal AnimationClip m_Clip;

        public AnimationClip clip { get { return m_Clip; } }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        /// <summary>
        /// Neither this nor OnStateMachineExit is ever called by this stub, whose layers have no
        /// sub-state machines, while Unity calls them on entering and leaving one.
        /// </summary>
        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash) { }
        public virtual void OnStateMachineExit(Animator animator, int stateMachinePathHash) { }
    }

    public class Animator : Behaviour
    {
        [SerializeField] RuntimeAnimatorController m_Controller;

        [NonSerialized] readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        [NonSerialized] readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();
        [NonSerialized] readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        [NonSerialized] LayerRun[] m_Runs;
        [NonSerialized] bool m_InCallback;

        sealed class LayerRun
        {
            public ControllerLayer layer;
            public ControllerState state;
            public float time;
            public bool entered;
            public readonly Dictionary<ControllerState, List<StateMachineBehaviour>> behaviours = new Dictionary<ControllerState, List<StateMachineBehaviour>>();
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set
            {
                if (ReferenceEquals(m_Controller, value)) return;
                m_Controller = value;
                m_Runs = null;
            }
        }

        public bool isInitialized { get { return Alive(m_Controller) && gameObject.activeInHierarchy; } }

        /// <summary>
        /// Internal here, so game code cannot call it, unlike Unity's public Animator.StringToHash.
        /// </summary>
        internal static int StringToHash(string name)
        {
            // a stable 32-bit FNV-1a hash of the name
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name ?? "")
                {
                    h ^= c;
                    h *= 16777619;
                }
                return (int)h;
            }
        }

        // ---- parameters ----
        public void SetFloat(string name, float value) { m_Floats[name] = value; }

        /// <summary>
        /// Parameters are plain name-keyed maps, so setters accept any name and getters give zero
        /// or false for unknown ones, where Unity warns that the parameter does not exist.
        /// </summary>
        public float GetFloat(string name)
        {
            float v;
            return m_Floats.TryGetValue(name, out v) ? v : 0f;
        }

        public void SetInteger(string name, int value) { m_Ints[name] = value; }

        public int GetInteger(string name)
        {
            int v;
            return m_Ints.TryGetValue(name, out v) ? v : 0;
        }

        public void SetBool(string name, bool value) { m_Bools[name] = value; }

        public bool GetBool(string name)
        {
            bool v;
            return m_Bools.TryGetValue(name, out v) && v;
        }

        public void SetTrigger(string name) { m_Bools[name] = true; }

        public void ResetTrigger(string name) { m_Bools[name] = false; }

        float Value(string name)
        {
            AnimatorControllerParameterType type = AnimatorControllerParameterType.Bool;
            if (Alive(m_Controller)) m_Controller.m_Parameters.TryGetValue(name, out type);
            if (type == AnimatorControllerParameterType.Float) return GetFloat(name);
            if (type == AnimatorControllerParameterType.Int) return GetInteger(name);
            return GetBool(name) ? 1f : 0f;
        }

        // ---- state machine ----
        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            Prepare();
            if (m_Runs == null) return null;
            foreach (var run in m_Runs)
                foreach (var list in run.behaviours.Values)
                    foreach (var b in list)
                        if (b is T) return (T)b;
            return null;
        }

        void Prepare()
        {
            if (m_Runs != null || !Alive(m_Controller)) return;
            var runs = new List<LayerRun>();
            foreach (var layer in m_Controller.m_Layers)
            {
                var run = new LayerRun { layer = layer };
                foreach (var s in layer.states)
                {
                    var list = new List<StateMachineBehaviour>();
                    foreach (var kv in s.behaviours)
                    {
                        var b = (StateMachineBehaviour)Activator.CreateInstance(kv.Key, true);
                        b.name = kv.Key.Name;
                        if (kv.Value.HasValue) Assets.ApplyFields(b, kv.Value.Value, null);
                        list.Add(b);
                    }
                    run.behaviours[s] = list;
                }
                runs.Add(run);
            }
            m_Runs = runs.ToArray();
            InitParameters();
        }

        void InitParameters()
        {
            if (!Alive(m_Controller)) return;
            foreach (var p in m_Controller.m_Parameters)
            {
                if (p.Value == AnimatorControllerParameterType.Float && !m_Floats.ContainsKey(p.Key)) m_Floats[p.Key] = 0f;
                if (p.Value == AnimatorControllerParameterType.Int && !m_Ints.ContainsKey(p.Key)) m_Ints[p.Key] = 0;
                if ((p.Value == AnimatorControllerParameterType.Bool || p.Value == AnimatorControllerParameterType.Trigger) && !m_Bools.ContainsKey(p.Key))
                    m_Bools[p.Key] = false;
            }
        }

        AnimatorStateInfo Info(LayerRun run)
        {
            var info = new AnimatorStateInfo();
            if (run.state == null) return info;
            info.m_FullPath = StringToHash(run.layer.name + "." + run.state.name);
            info.m_ShortName = StringToHash(run.state.name);
            info.m_Tag = StringToHash(run.state.tag);
            info.m_NormalizedTime = run.state.length > 0f ? run.time / run.state.length : 0f;
            return info;
        }

        void Callback(LayerRun run, int layerIndex, int kind)
        {
            var state = run.state;
            List<StateMachineBehaviour> list;
            if (state == null || !run.behaviours.TryGetValue(state, out list)) return;
            var info = Info(run);
            foreach (var b in list.ToArray())
            {
                try
                {
                    if (kind == 0) b.OnStateEnter(this, info, layerIndex);
                    else if (kind == 1) b.OnStateUpdate(this, info, layerIndex);
                    else b.OnStateExit(this, info, layerIndex);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                if (!Alive(this) || m_Runs == null) return;
            }
        }

        void Enter(LayerRun run, int layerIndex, ControllerState next, float time)
        {
            if (run.state != null && run.entered) Callback(run, layerIndex, 2);
            if (m_Runs == null || !Alive(this)) return;
            run.state = next;
            run.time = time;
            run.entered = next != null;
            if (next != null) Callback(run, layerIndex, 0);
        }

        bool Passes(ControllerTransition tr, LayerRun run)
        {
            foreach (var c in tr.conditions)
            {
                float v = Value(c.parameter);
                bool ok;
                switch (c.mode)
                {
                    case "If": ok = v != 0f; break;
                    case "IfNot": ok = v == 0f; break;
                    case "Greater": ok = v > c.threshold; break;
                    case "Less": ok = v < c.threshold; break;
                    case "Equals": ok = v == c.threshold; break;
                    case "NotEqual": ok = v != c.threshold; break;
                    default: ok = false; break;
                }
                if (!ok) return false;
            }
            if (tr.exitTime.HasValue)
            {
                if (run.state == null || run.state.length <= 0f) return true;
                if (run.time / run.state.length < tr.exitTime.Value) return false;
            }
            else if (tr.conditions.Count == 0) return false;
            return true;
        }

        void Consume(ControllerTransition tr)
        {
            if (!Alive(m_Controller)) return;
            foreach (var c in tr.conditions)
            {
                AnimatorControllerParameterType type;
                if (m_Controller.m_Parameters.TryGetValue(c.parameter, out type) && type == AnimatorControllerParameterType.Trigger)
                    m_Bools[c.parameter] = false;
            }
        }

        /// <summary>
        /// Transitions here are instant: the old state's exit callbacks and the new state's enter
        /// callbacks run in the same update, and the new state starts at time 0, while Unity blends
        /// the two states over the transition's duration.
        /// </summary>
        internal void EngineUpdate(float dt)
        {
            if (m_InCallback || !Alive(m_Controller)) return;
            Prepare();
            if (m_Runs == null) return;
            m_InCallback = true;
            try
            {
                var runs = m_Runs;
                for (int i = 0; i < runs.Length && m_Runs == runs && Alive(this); i++)
                {
                    var run = runs[i];
                    if (run.state == null)
                    {
                        var def = run.layer.Find(run.layer.defaultState) ?? (run.layer.states.Count > 0 ? run.layer.states[0] : null);
                        Enter(run, i, def, 0f);
                        continue;
                    }
                    run.time += dt * run.state.speed;
                    ControllerTransition fire = null;
                    // An Any State transition never fires into the state already playing, while
                    // Unity allows that unless the transition's canTransitionToSelf is turned off.
                    foreach (var tr in run.layer.anyState)
                        if (run.state.name != tr.to && Passes(tr, run)) { fire = tr; break; }
                    if (fire == null)
                        foreach (var tr in run.state.transitions)
                            if (Passes(tr, run)) { fire = tr; break; }
                    if (fire != null)
                    {
                        var next = run.layer.Find(fire.to);
                        Consume(fire);
                        if (next == null) Debug.LogError("Animator " + name + ": no state " + fire.to);
                        else Enter(run, i, next, 0f);
                    }
                    else
                    {
                        Callback(run, i, 1);
                    }
                }
            }
            finally
            {
                m_InCallback = false;
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (m_Runs == null || layerIndex >= m_Runs.Length) return new AnimatorStateInfo();
            return Info(m_Runs[layerIndex]);
        }

        /// <summary>
        /// Builds a new AnimationClip on each call, named after the state and carrying the state's
        /// length, where Unity returns the clips actually playing along with their blend weights.
        /// </summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            if (m_Runs == null || layerIndex >= m_Runs.Length || m_Runs[layerIndex].state == null) return new AnimatorClipInfo[0];
            var s = m_Runs[layerIndex].state;
            return new[] { new AnimatorClipInfo { m_Clip = new AnimationClip { name = s.name, m_Length = s.length } } };
        }

        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }

        void Play(int stateNameHash, int layer, float normalizedTime)
        {
            Prepare();
            if (m_Runs == null) return;
            for (int i = 0; i < m_Runs.Length; i++)
            {
                if (layer >= 0 && i != layer) continue;
                var run = m_Runs[i];
                // hash 0 replays the current state
                ControllerState s = stateNameHash == 0 ? run.state : null;
                foreach (var st in run.layer.states)
                    if (StringToHash(st.name) == stateNameHash || StringToHash(run.layer.name + "." + st.name) == stateNameHash) s = st;
                if (s == null) continue;
                Enter(run, i, s, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * s.length);
                return;
            }
        }

        /// <summary>
        /// Enters the state at once, running the exit and enter callbacks inside this call, while
        /// Unity applies a Play at its next animator update.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Prepare();
            if (m_Runs == null) return;
            for (int i = 0; i < m_Runs.Length; i++)
            {
                if (layer >= 0 && i != layer) continue;
                var s = m_Runs[i].layer.Find(stateName);
                if (s == null) continue;
                float t = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * s.length;
                Enter(m_Runs[i], i, s, t);
                return;
            }
        }

        // Back to the default state on the next update, parameters back to their defaults.
        public void Rebind()
        {
            ResetStates();
            m_Floats.Clear();
            m_Ints.Clear();
            m_Bools.Clear();
            InitParameters();
        }

        void ResetStates()
        {
            if (m_Runs == null) return;
            foreach (var run in m_Runs)
            {
                run.state = null;
                run.entered = false;
                run.time = 0f;
            }
        }

        // An Animator whose object is deactivated starts again from its default state, with its parameters at their
        // defaults; one whose component alone is disabled keeps its state and parameters (a pause).
        internal override void EngineDisable() { if (!gameObject.activeInHierarchy) Rebind(); }

        public void Stop() { }
    }

    internal static class AnimatorControllerReader
    {
        internal static RuntimeAnimatorController Read(string json, string name)
        {
            var ctl = new RuntimeAnimatorController();
            ctl.name = name;
            using (var doc = System.Text.Json.JsonDocument.Parse(json, new System.Text.Json.JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = System.Text.Json.JsonCommentHandling.Skip }))
            {
                var root = doc.RootElement;
                System.Text.Json.JsonElement v;
                if (root.TryGetProperty("parameters", out v))
                    foreach (var p in v.EnumerateObject())
                        ctl.m_Parameters[p.Name] = (AnimatorControllerParameterType)Enum.Parse(typeof(AnimatorControllerParameterType), p.Value.GetString(), true);
                if (root.TryGetProperty("layers", out v))
                {
                    foreach (var le in v.EnumerateArray())
                    {
                        var layer = new ControllerLayer();
                        System.Text.Json.JsonElement x;
                        if (le.TryGetProperty("name", out x)) layer.name = x.GetString();
                        if (le.TryGetProperty("defaultState", out x)) layer.defaultState = x.GetString();
                        if (le.TryGetProperty("states", out x))
                        {
                            foreach (var se in x.EnumerateArray())
                            {
                                var st = new ControllerState();
                                System.Text.Json.JsonElement y;
                                st.name = se.GetProperty("name").GetString();
                                if (se.TryGetProperty("tag", out y) && y.ValueKind == System.Text.Json.JsonValueKind.String) st.tag = y.GetString();
                                if (se.TryGetProperty("length", out y) && y.ValueKind == System.Text.Json.JsonValueKind.Number) st.length = y.GetSingle();
                                if (se.TryGetProperty("speed", out y) && y.ValueKind == System.Text.Json.JsonValueKind.Number) st.speed = y.GetSingle();
                                if (se.TryGetProperty("loop", out y)) st.loop = y.ValueKind == System.Text.Json.JsonValueKind.True;
                                if (se.TryGetProperty("behaviours", out y))
                                {
                                    foreach (var be in y.EnumerateArray())
                                    {
                                        string tn = be.ValueKind == System.Text.Json.JsonValueKind.String ? be.GetString() : be.GetProperty("type").GetString();
                                        var t = Assets.FindType(tn);
                                        if (t == null || !typeof(StateMachineBehaviour).IsAssignableFrom(t))
                                        {
                                            Debug.LogError("Controller " + name + ": unknown StateMachineBehaviour " + tn);
                                            continue;
                                        }
                                        System.Text.Json.JsonElement? fields = null;
                                        System.Text.Json.JsonElement f;
                                        if (be.ValueKind == System.Text.Json.JsonValueKind.Object && be.TryGetProperty("fields", out f)) fields = f.Clone();
                                        st.behaviours.Add(new KeyValuePair<Type, System.Text.Json.JsonElement?>(t, fields));
                                    }
                                }
                                if (se.TryGetProperty("transitions", out y))
                                    foreach (var te in y.EnumerateArray()) st.transitions.Add(ReadTransition(te));
                                layer.states.Add(st);
                            }
                        }
                        if (le.TryGetProperty("anyState", out x))
                            foreach (var te in x.EnumerateArray()) layer.anyState.Add(ReadTransition(te));
                        ctl.m_Layers.Add(layer);
                    }
                }
            }
            return ctl;
        }

        static ControllerTransition ReadTransition(System.Text.Json.JsonElement te)
        {
            var tr = new ControllerTransition();
            tr.to = te.GetProperty("to").GetString();
            System.Text.Json.JsonElement y;
            if (te.TryGetProperty("exitTime", out y) && y.ValueKind == System.Text.Json.JsonValueKind.Number) tr.exitTime = y.GetSingle();
            if (te.TryGetProperty("conditions", out y))
            {
                foreach (var ce in y.EnumerateArray())
                {
                    var c = new ControllerCondition();
                    c.parameter = ce[0].GetString();
                    c.mode = ce.GetArrayLength() > 1 ? ce[1].GetString() : "If";
                    if (ce.GetArrayLength() > 2) c.threshold = ce[2].GetSingle();
                    tr.conditions.Add(c);
                }
            }
            return tr;
        }
    }
}
