// Stand-in for Unity's player loop, and the host's hooks into it.
//
// Host API (used by stubs/UnityPlayer and the tests):
//   EngineLoop.Step()                 runs one frame: time advances by FrameTime (scaled by Time.timeScale), then
//                                     Start (for behaviours not yet started), FixedUpdate, WaitForFixedUpdate,
//                                     Update, Invoke/InvokeRepeating, coroutines (yield null, WaitForSeconds,
//                                     Coroutine, AsyncOperation, WWW), LateUpdate, WaitForEndOfFrame, pending scene
//                                     load, then the Destroy()s of the frame.
//   EngineLoop.Run(int frames)        Step() that many times, or until QuitRequested.
//   EngineLoop.Reset()                destroys every object (no callbacks), clears coroutines/invokes/input, resets Time and
//                                     Random, forgets cached paths, PlayerPrefs and loaded assets (so GAME_DATA/GAME_RUN may change).
//   EngineLoop.FrameTime              seconds per frame (default 1/30); runs repeat exactly.
//   EngineLoop.QuitRequested          set by Application.Quit().
//   EngineLoop.SceneLoader            called with the scene name when Application.LoadLevel(Async) takes effect
//                                     (after the objects not marked DontDestroyOnLoad are destroyed).
//   EngineLoop.FindType(name)        a type by full or short name in every loaded assembly (components preferred).
//   Input:  EngineLoop.SetKey(KeyCode, bool down), SetMousePosition(Vector3), SetMouseButton(int, bool down),
//           SetTouches(params Touch[]). Key/button "Down"/"Up"
//           edges are seen by Input for the one frame after the change.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static float FrameTime = 1f / 30f;
        public static bool QuitRequested { get; internal set; }
        public static Action<string> SceneLoader;

        static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> s_destroy = new List<(Object, float)>();
        class InvokeEntry { public MonoBehaviour mb; public string method; public float at, repeat; public bool dead; }
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        internal static string s_pendingScene; internal static AsyncOperation s_pendingSceneOp;
        static bool s_inEndOfFrame;

        public static void Run(int frames) { for (int i = 0; i < frames && !QuitRequested; i++) Step(); }

        /// <summary>
        /// Unity's loop also steps physics and sends the collision, trigger, rendering and OnGUI
        /// callbacks; this Step runs none of them.
        /// </summary>
        public static void Step()
        {
            Time.Advance(FrameTime);
            Input.BeginFrame();
            // Start
            foreach (var mb in Behaviours.ToArray())
                if (mb.m_onEnabled && !mb.m_started && Object.Alive(mb))
                {
                    mb.m_started = true;
                    var r = CallMagic(mb, Magic.Start);
                    if (r is System.Collections.IEnumerator e && mb.m_onEnabled) mb.StartCoroutine(e);
                }
            // FixedUpdate runs exactly once per Step here, whereas Unity calls it zero or more
            // times per frame, once for each fixed timestep that has elapsed.
            foreach (var mb in Behaviours.ToArray()) if (mb.m_onEnabled && mb.m_started) CallMagic(mb, Magic.FixedUpdate);
            RunCoroutines(c => c.m_wait is WaitForFixedUpdate && c.m_frame < Time.frameCount);
            foreach (var mb in Behaviours.ToArray()) if (mb.m_onEnabled && mb.m_started) CallMagic(mb, Magic.Update);
            RunInvokes();
            RunCoroutines(Ready);
            foreach (var mb in Behaviours.ToArray()) if (mb.m_onEnabled && mb.m_started) CallMagic(mb, Magic.LateUpdate);
            s_inEndOfFrame = true;
            RunCoroutines(c => c.m_wait is WaitForEndOfFrame);
            s_inEndOfFrame = false;
            AsyncOperation.CompleteFrame();
            if (s_pendingScene != null) LoadScene();
            FlushDestroy(false);
            Coroutines.RemoveAll(c => c.Finished || !Object.Alive(c.m_owner));
        }

        static bool Ready(Coroutine c)
        {
            if (c.m_frame >= Time.frameCount) return false;
            switch (c.m_wait)
            {
                case WaitForSeconds _: return Time.time >= c.m_until;
                case WaitForEndOfFrame _: case WaitForFixedUpdate _: return false;
                case Coroutine other: return other.Finished;
                case AsyncOperation op: return op.isDone;
                case WWW w: return w.isDone;
                default: return true;
            }
        }

        static void RunCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (var c in Coroutines.ToArray())
            {
                if (c.Finished || !Object.Alive(c.m_owner)) continue;
                if (ready(c)) c.Resume();
            }
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
            => s_invokes.Add(new InvokeEntry { mb = mb, method = method, at = Time.time + time, repeat = repeat });
        internal static void CancelInvokes(MonoBehaviour mb, string method) { foreach (var e in s_invokes) if (e.mb == (object)mb && (method == null || e.method == method)) e.dead = true; s_invokes.RemoveAll(e => e.dead); }
        internal static bool IsInvoking(MonoBehaviour mb, string method) => s_invokes.Exists(e => !e.dead && e.mb == (object)mb && (method == null || e.method == method));
        static void RunInvokes()
        {
            foreach (var e in s_invokes.ToArray())
            {
                if (e.dead) continue;
                if (!Object.Alive(e.mb)) { e.dead = true; continue; }
                if (Time.time < e.at) continue;
                if (e.repeat > 0f) e.at += e.repeat; else e.dead = true;
                var m = FindMessage(e.mb.GetType(), e.method, null);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + e.mb.GetType().Name + "." + e.method + " couldn't be called."); e.dead = true; continue; }
                Call(e.mb, m, null);
            }
            s_invokes.RemoveAll(e => e.dead);
        }

        internal static void QueueDestroy(Object o, float t)
        {
            if (o.m_destroyPending && t <= 0f) return;
            if (t <= 0f) o.m_destroyPending = true;
            s_destroy.Add((o, Time.time + t));
        }
        static void FlushDestroy(bool all)
        {
            var due = s_destroy.FindAll(d => all || d.at <= Time.time);
            s_destroy.RemoveAll(d => all || d.at <= Time.time);
            foreach (var d in due) if (Object.Alive(d.obj)) d.obj.DestroyNow();
        }

        static void LoadScene()
        {
            var scene = s_pendingScene; var op = s_pendingSceneOp;
            s_pendingScene = null; s_pendingSceneOp = null;
            foreach (var go in s_objects.ToArray())
                if (Object.Alive(go) && go.transform.m_parent == null && !go.m_dontDestroyOnLoad) go.DestroyNow();
            Application.s_loadedLevelName = scene;
            Time.s_levelLoadTime = Time.time;
            SceneLoader?.Invoke(scene);
            if (op != null) op.m_done = true;
            foreach (var mb in Behaviours.ToArray()) { var m = FindMessage(mb.GetType(), "OnLevelWasLoaded", 0); if (m != null) Call(mb, m, m.GetParameters().Length == 0 ? null : new object[] { Application.loadedLevel }); }
        }

        public static void Reset()
        {
            foreach (var go in s_objects.ToArray()) { foreach (var c in go.m_components) c.m_destroyed = true; go.m_destroyed = true; }
            s_objects.Clear(); Behaviours.Clear(); Coroutines.Clear(); s_destroy.Clear(); s_invokes.Clear();
            s_pendingScene = null; s_pendingSceneOp = null; QuitRequested = false;
            Time.ResetTime(); Input.ResetInput(); AsyncOperation.ResetAll();
            // A fixed seed makes every run after Reset draw the same numbers; Unity seeds its
            // generator differently on each launch.
            Random.InitState(12345); Application.ResetPaths(); PlayerPrefs.Forget(); AssetFiles.Clear();
        }

        // ---- input feed ----
        public static void SetKey(KeyCode key, bool down) => Input.SetKey(key, down);
        public static void SetMousePosition(Vector3 position) => Input.s_mousePosition = position;
        public static void SetMouseButton(int button, bool down) => Input.SetKey(KeyCode.Mouse0 + button, down);
        public static void SetTouches(params Touch[] touches) => Input.s_touches = touches ?? new Touch[0];

        // ---- registry ----
        internal static void Register(GameObject go) => s_objects.Add(go);
        internal static void Unregister(GameObject go) => s_objects.Remove(go);
        internal static IEnumerable<GameObject> SceneObjects() { foreach (var go in s_objects.ToArray()) if (Object.Alive(go)) yield return go; }

        // ---- reflection helpers ----
        internal enum Magic { Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, Count }
        static readonly Dictionary<Type, MethodInfo[]> s_magic = new Dictionary<Type, MethodInfo[]>();
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static object CallMagic(MonoBehaviour mb, Magic which)
        {
            var t = mb.GetType();
            if (!s_magic.TryGetValue(t, out var ms))
            {
                ms = new MethodInfo[(int)Magic.Count];
                for (int i = 0; i < ms.Length; i++) ms[i] = FindMethod(t, ((Magic)i).ToString(), 0);
                s_magic[t] = ms;
            }
            var m = ms[(int)which];
            return m == null ? null : Call(mb, m, null);
        }
        static MethodInfo FindMethod(Type t, string name, int args)
        {
            for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(All | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args && !m.IsGenericMethodDefinition) return m;
            return null;
        }
        static readonly Dictionary<(Type, string, bool), MethodInfo> s_messages = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static MethodInfo FindMessage(Type t, string name, object arg)
        {
            var key = (t, name, arg != null);
            if (s_messages.TryGetValue(key, out var m)) return m;
            m = null;
            for (var bt = t; bt != null && m == null && bt != typeof(object); bt = bt.BaseType)
                foreach (var mi in bt.GetMethods(All | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                    var ps = mi.GetParameters();
                    if (ps.Length == 1 && (arg == null || ps[0].ParameterType.IsInstanceOfType(arg))) { m = mi; break; }
                    if (ps.Length == 0 && m == null) m = mi;
                }
            return s_messages[key] = m;
        }
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                if (args == null && m.GetParameters().Length == 1) args = new object[] { m.GetParameters()[0].ParameterType.IsValueType ? Activator.CreateInstance(m.GetParameters()[0].ParameterType) : null };
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }

        static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
        // Finds a type by full or short name in every loaded assembly; a full name, then a component, wins.
        public static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (s_types.TryGetValue(name, out var t)) return t;
            int best = 0;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (var ty in types)
                {
                    if (ty == null || (ty.FullName != name && ty.Name != name)) continue;
                    int score = ty.FullName == name ? 3 : typeof(Component).IsAssignableFrom(ty) ? 2 : 1;
                    if (score > best) { best = score; t = ty; }
                }
            }
            if (t != null) s_types[name] = t;
            return t;
        }
    }
}
