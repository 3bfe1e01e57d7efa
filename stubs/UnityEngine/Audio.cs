// Stand-in for Unity audio and particles: sources and systems keep their settings and report playing for the clip's length; nothing is heard or drawn.
using System;

namespace UnityEngine
{

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public sealed class AudioSource : Behaviour
    {
        float m_start; bool m_playing, m_paused;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float pan { get; set; }
        public float panLevel { get; set; }
        public float spread { get; set; }
        public bool bypassListenerEffects { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public bool ignoreListenerVolume { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool bypassEffects { get; set; }
        /// <summary>
        /// Unlike Unity, where time stops while a source is paused, this time keeps growing with
        /// Time.time during Pause.
        /// </summary>
        public float time { get => m_playing ? Time.time - m_start : 0f; set => m_start = Time.time - value; }
        public bool isPlaying => m_playing && !m_paused && (loop || (clip != null && time < clip.length));
        public void Play() { m_playing = true; m_paused = false; m_start = Time.time; }
        /// <summary>
        /// The delay argument is ignored here; Unity's Play(ulong) waits that many samples before
        /// the sound starts.
        /// </summary>
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) { Play(); m_start += delay; }
        public void Stop() { m_playing = false; m_paused = false; }
        public void Pause() => m_paused = true;
    }


    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
            public float size { get; set; }
            public float startSize { get => size; set => size = value; }
            public float rotation { get; set; }
            public Color32 color { get; set; }
            public Color32 startColor { get => color; set => color = value; }
        }
        Particle[] m_particles = new Particle[0];
        float m_start; bool m_playing, m_paused;
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public float time { get => m_playing ? Time.time - m_start : 0f; set => m_start = Time.time - value; }
        /// <summary>
        /// Nothing is ever emitted in this stub, so the count only changes through SetParticles and
        /// Clear; Unity spawns particles while the system plays.
        /// </summary>
        public int particleCount => m_particles.Length;
        public bool isPlaying => m_playing && !m_paused && (loop || time < duration);
        ParticleSystem[] Tree(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        public void Play() => Play(true);
        public void Play(bool withChildren) { foreach (var p in Tree(withChildren)) { p.m_playing = true; p.m_paused = false; p.m_start = Time.time; } }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { foreach (var p in Tree(withChildren)) { p.m_playing = false; p.m_paused = false; } }
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) { foreach (var p in Tree(withChildren)) p.m_paused = true; }
        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { foreach (var p in Tree(withChildren)) p.m_particles = new Particle[0]; }
        public int GetParticles(Particle[] particles) { int n = Math.Min(particles.Length, m_particles.Length); Array.Copy(m_particles, particles, n); return n; }
        public void SetParticles(Particle[] particles, int size) { m_particles = new Particle[size]; Array.Copy(particles, m_particles, size); }
    }
}
