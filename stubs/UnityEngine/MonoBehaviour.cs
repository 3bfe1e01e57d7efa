// Stand-in for UnityEngine.MonoBehaviour: magic methods (run by EngineLoop), coroutines and their yield instructions, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates MonoBehaviour's coroutines, magic-method calls and Invoke on top of EngineLoop. A
    /// started coroutine is added to EngineLoop.Coroutines and runs at once up to its first yield.
    /// Resume keeps a stack of nested enumerators and records the yielded wait object together with
    /// the frame and the due time. Stopping a coroutine only sets a flag. Activate, Deactivate and
    /// CallOnDestroy send Awake, OnEnable, OnDisable and OnDestroy through EngineLoop, and Invoke
    /// requests are passed on to EngineLoop as well.
    /// </summary>
    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_root;
        internal string m_method;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal int m_frame;
        internal float m_until;
        internal bool m_done, m_stopped;
        internal bool Finished => m_done || m_stopped;

        // Runs the coroutine until its next yield; a yielded IEnumerator runs nested, right away.
        internal void Resume()
        {
            while (!m_stopped)
            {
                if (m_stack.Count == 0) { m_done = true; return; }
                var top = m_stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); m_done = true; return; }
                if (m_stopped) return;
                if (!moved) { m_stack.Pop(); continue; }
                var cur = top.Current;
                if (cur is IEnumerator nested) { m_stack.Push(nested); continue; }
                m_wait = cur;
                m_frame = Time.frameCount;
                if (cur is WaitForSeconds ws) m_until = Time.time + ws.m_Seconds;
                return;
            }
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// This is internal in this stub and has no generic form, whereas Unity's
        /// ScriptableObject.CreateInstance is public.
        /// </summary>
        internal static ScriptableObject CreateInstance(Type type)
        {
            var o = (ScriptableObject)Activator.CreateInstance(type, true);
            foreach (var m in new[] { "Awake", "OnEnable" }) { var mi = EngineLoop.FindMessage(type, m, null); if (mi != null && mi.GetParameters().Length == 0) EngineLoop.Call(o, mi, null); }
            return o;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_onEnabled, m_started;

        public static void print(object message) => Debug.Log(message);

        internal void Activate()
        {
            if (m_destroyed || m_gameObject == null || m_gameObject.m_isAsset) return;
            if (!m_awoken) { m_awoken = true; EngineLoop.CallMagic(this, EngineLoop.Magic.Awake); if (m_destroyed || !m_gameObject.activeInHierarchy) return; }
            if (m_enabled && !m_onEnabled) { m_onEnabled = true; EngineLoop.Behaviours.Add(this); EngineLoop.CallMagic(this, EngineLoop.Magic.OnEnable); }
        }
        internal void Deactivate()
        {
            if (!m_onEnabled) return;
            m_onEnabled = false;
            EngineLoop.Behaviours.Remove(this);
            EngineLoop.CallMagic(this, EngineLoop.Magic.OnDisable);
            if (m_gameObject != null && !m_gameObject.activeInHierarchy) StopAllCoroutines();
        }
        internal void CallOnDestroy()
        {
            StopAllCoroutines();
            CancelInvoke();
            if (m_awoken) { m_awoken = false; EngineLoop.CallMagic(this, EngineLoop.Magic.OnDestroy); }
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine) => Start(routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = EngineLoop.FindMessage(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            IEnumerator e;
            try { e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); return null; }
            return Start(e, methodName);
        }
        Coroutine Start(IEnumerator routine, string method)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_gameObject == null || !m_gameObject.activeInHierarchy || m_destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_owner = this, m_root = routine, m_method = method };
            c.m_stack.Push(routine);
            EngineLoop.Coroutines.Add(c);
            c.Resume();
            return c;
        }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in EngineLoop.Coroutines) if (c.m_owner == (object)this && c.m_root == routine) c.m_stopped = true; }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.m_owner == (object)this) routine.m_stopped = true; }
        public void StopCoroutine(string methodName) { foreach (var c in EngineLoop.Coroutines) if (c.m_owner == (object)this && c.m_method == methodName) c.m_stopped = true; }
        public void StopAllCoroutines() { foreach (var c in EngineLoop.Coroutines) if (c.m_owner == (object)this) c.m_stopped = true; }

        // ---- Invoke ----
        public void Invoke(string methodName, float time) => EngineLoop.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineLoop.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => EngineLoop.CancelInvokes(this, null);
        public void CancelInvoke(string methodName) => EngineLoop.CancelInvokes(this, methodName);
        public bool IsInvoking() => EngineLoop.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => EngineLoop.IsInvoking(this, methodName);
    }
}
