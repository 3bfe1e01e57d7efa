// Stand-in for Unity animation (Animation, AnimationClip, Animator, AnimationCurve): states and parameters are kept and timed by the frame clock; nothing is animated.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2, BasedOnRenderers = 1 }
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    [Serializable]
    public struct Keyframe
    {
        internal float time, value, inTangent, outTangent;
        internal Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    // The keys come from a view file ("keys=[(t,v), (t,v,in,out)]"); Evaluate interpolates them.
    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> m_keys = new List<Keyframe>();
        internal Keyframe[] keys { get => m_keys.ToArray(); set { m_keys = new List<Keyframe>(value ?? new Keyframe[0]); m_keys.Sort((a, b) => a.time.CompareTo(b.time)); } }
        // Cubic Hermite between keys, as Unity evaluates curves.
        public float Evaluate(float t)
        {
            if (m_keys.Count == 0) return 0f;
            if (t <= m_keys[0].time) return m_keys[0].value;
            var last = m_keys[m_keys.Count - 1];
            if (t >= last.time) return last.value;
            int i = 1; while (m_keys[i].time < t) i++;
            var a = m_keys[i - 1]; var b = m_keys[i];
            float dt = b.time - a.time; if (dt <= 0f) return b.value;
            float s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * dt * a.outTangent + (-2 * s3 + 3 * s2) * b.value + (s3 - s2) * dt * b.inTangent;
        }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        internal float m_start;
        internal bool m_playing;
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public bool enabled { get => m_playing; set => m_playing = value; }
        public float speed { get; set; } = 1f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length => clip != null ? clip.length : 0f;
        public float time { get => m_playing ? (Time.time - m_start) * speed : 0f; set => m_start = Time.time - (speed != 0f ? value / speed : 0f); }
        public float normalizedTime { get => length > 0f ? time / length : 1f; set => time = value * length; }
        internal bool Running => m_playing && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever || time < length);
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        [NonSerialized] readonly List<AnimationState> m_states = new List<AnimationState>();
        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationState this[string name] => m_states.Find(s => s.name == name);
        internal void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip != null && clip.wrapMode != WrapMode.Default ? clip.wrapMode : wrapMode });
        }
        internal void RemoveClip(string clipName) => m_states.RemoveAll(s => s.name == clipName);
        AnimationState State(string name)
        {
            var s = this[name];
            if (s == null && clip != null && clip.name == name) { AddClip(clip, name); s = this[name]; }
            return s;
        }
        public bool Play() => clip != null ? Play(clip.name) : m_states.Count > 0 && Play(m_states[0].name);
        public bool Play(string animation)
        {
            var s = State(animation); if (s == null) return false;
            // Every other state is stopped, whatever its layer; Unity's Play by default stops only
            // the states on the same layer.
            foreach (var o in m_states) if (o != s) o.m_playing = false;
            s.m_playing = true; s.m_start = Time.time; return true;
        }
        public void CrossFade(string animation) => Play(animation);
        /// <summary>
        /// No fade happens: the state switches at once and fadeLength is ignored, whereas Unity
        /// blends the weights over that time.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void Stop() { foreach (var s in m_states) s.m_playing = false; }
        public void Stop(string name) { var s = this[name]; if (s != null) s.m_playing = false; }
        /// <summary>
        /// Does nothing here; Unity applies the current state to the object's transforms.
        /// </summary>
        public void Sample() { }
        public bool isPlaying => m_states.Exists(s => s.Running);
        public IEnumerator GetEnumerator() => m_states.ToArray().GetEnumerator();
    }

    public class RuntimeAnimatorController : Object { internal AnimationClip[] animationClips { get; set; } = new AnimationClip[0]; }

    public struct AnimatorStateInfo
    {
        internal int m_hash, m_tag; internal float m_norm, m_len, m_speed; internal bool m_loop;
        public bool IsName(string name) => Animator.StringToHash(name) == m_hash || Animator.StringToHash(name.Substring(name.LastIndexOf('.') + 1)) == m_hash;
        public float normalizedTime => m_norm;
        public float length => m_len;
        public float speed => m_speed;
        public bool loop => m_loop;
    }


    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<int, object> m_params = new Dictionary<int, object>();
        [NonSerialized] readonly Dictionary<int, (int hash, float start, float length)> m_layers = new Dictionary<int, (int, float, float)>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }

        // Unity hashes names with CRC32; so does this.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (var b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }
        float ClipLength(string state)
        {
            if (runtimeAnimatorController != null) foreach (var c in runtimeAnimatorController.animationClips) if (c != null && c.name == state) return c.length;
            return 0f;
        }
        public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);
        public void Play(string stateName, int layer) => Play(stateName, layer, float.NegativeInfinity);
        public void Play(string stateName, int layer, float normalizedTime)
        {
            float len = ClipLength(stateName);
            float start = float.IsNegativeInfinity(normalizedTime) ? Time.time : Time.time - normalizedTime * len;
            m_layers[Math.Max(layer, 0)] = (StringToHash(stateName), start, len);
        }
        public void Play(int stateNameHash) => Play(stateNameHash, -1, float.NegativeInfinity);
        public void Play(int stateNameHash, int layer) => Play(stateNameHash, layer, float.NegativeInfinity);
        /// <summary>
        /// normalizedTime is ignored and the length is stored as 0, so GetCurrentAnimatorStateInfo
        /// always reports a normalizedTime of 1 for a state played by hash.
        /// </summary>
        public void Play(int stateNameHash, int layer, float normalizedTime) => m_layers[Math.Max(layer, 0)] = (stateNameHash, Time.time, 0f);
        /// <summary>
        /// Like Animation.CrossFade, these switch state at once with no transition and ignore
        /// transitionDuration.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) => Play(stateName);
        public void CrossFade(string stateName, float transitionDuration, int layer) => Play(stateName, layer);
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) => Play(stateName, layer, normalizedTime);
        public void CrossFade(int hash, float transitionDuration) => Play(hash);
        public void CrossFade(int hash, float transitionDuration, int layer) => Play(hash, layer);
        public void CrossFade(int hash, float transitionDuration, int layer, float normalizedTime) => Play(hash, layer, normalizedTime);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            if (!m_layers.TryGetValue(layer, out var s)) return new AnimatorStateInfo { m_norm = 1f, m_speed = speed };
            float t = (Time.time - s.start) * speed;
            return new AnimatorStateInfo { m_hash = s.hash, m_len = s.length, m_speed = speed, m_norm = s.length > 0f ? t / s.length : 1f };
        }

        public void SetFloat(string name, float v) => m_params[StringToHash(name)] = v;
        public void SetFloat(int id, float v) => m_params[id] = v;
        /// <summary>
        /// dampTime and deltaTime are ignored: the value is set at once, where Unity moves it
        /// toward the target over time.
        /// </summary>
        public void SetFloat(string name, float v, float dampTime, float deltaTime) => SetFloat(name, v);
        /// <summary>
        /// Empty here; Unity advances the animator by deltaTime.
        /// </summary>
        public void Update(float deltaTime) { }
    }
}
