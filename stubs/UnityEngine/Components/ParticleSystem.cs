// Stand-in of the Unity engine's ParticleSystem: keeps its settings and knows whether it plays. Nothing is drawn;
// the particle count is the number a steady emission would have alive since the last Play or Clear.
using System;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        bool playing, paused;
        float emittingSince;

        public bool loop = true;
        public float startSize = 1f;
        public float startSpeed = 5f;
        public float startLifetime = 5f;
        public float emissionRate = 10f;
        public int maxParticles = 1000;

        public int particleCount
        {
            get
            {
                if (!playing && !paused) return 0;
                float alive = emissionRate * Math.Min(Math.Max(0f, Time.time - emittingSince), startLifetime);
                return (int)Math.Min(alive, maxParticles);
            }
        }

        // As in Unity, these act on the child systems too unless told not to.
        void Each(bool withChildren, Action<ParticleSystem> act)
        {
            if (!withChildren) { act(this); return; }
            foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>(true)) act(p);
        }

        public void Play(bool withChildren = true)
        {
            Each(withChildren, p => { if (!p.playing && !p.paused) p.emittingSince = Time.time; p.playing = true; p.paused = false; });
        }

        public void Stop(bool withChildren = true) { Each(withChildren, p => { p.playing = false; p.paused = false; }); }

        public void Clear(bool withChildren = true) { Each(withChildren, p => p.emittingSince = Time.time); }
    }
}
