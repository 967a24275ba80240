// Stand-in of the Unity engine's AudioClip and AudioSource: a source keeps its clip and settings and knows
// whether it is playing (a non-looping clip ends after its length, a blank clip of length 0 at once; one that
// plays on awake starts each time it is enabled, and stops when disabled). Nothing is heard.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing, wasEnabled;
        float startedAt;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake = true;

        public bool isPlaying
        {
            get
            {
                if (!playing || !isActiveAndEnabled) return false;
                float len = clip != null ? clip.length : 0f;
                if (loop || (Time.realtimeSinceStartup - startedAt) * System.Math.Abs(pitch) < len) return true;
                playing = false;
                return false;
            }
        }

        public void Play()
        {
            if (clip == null || !isActiveAndEnabled) return;
            playing = true;
            startedAt = Time.realtimeSinceStartup;
        }

        public void Stop() { playing = false; }

        /// <summary>The engine's call when the source or its object is switched on or off.</summary>
        internal void Refresh()
        {
            bool on = isActiveAndEnabled;
            if (!on) playing = false;
            else if (!wasEnabled && playOnAwake) Play();
            wasEnabled = on;
        }

        public void Pause() { playing = false; }

        // A one-shot leaves the source's own clip and state alone; nothing is heard.
    }
}
