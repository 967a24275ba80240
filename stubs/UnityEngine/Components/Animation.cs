// Stand-in of the Unity engine's legacy Animation, AnimationClip and AnimationState: an Animation
// keeps its clips by name and which of them play; nothing moves. A state plays until stopped.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
    }

    public sealed class AnimationState
    {
        internal Animation owner;
        public string name;
        public AnimationClip clip;
        public float speed = 1f;
        public float time;
        public float weight;
        public bool enabled;
    }

    public sealed class Animation : Behaviour
    {
        List<AnimationState> states = new List<AnimationState>();

        public AnimationClip clip;
        public bool playAutomatically = true;
        // The clips the object's inspector lists (a prefab manifest names them): a state each, by the clip's name.
        public AnimationClip[] animations;

        // A copy made by Instantiate may still hold the original's states: it takes its own.
        List<AnimationState> States()
        {
            if (states.Count == 0 && animations != null)
                foreach (AnimationClip c in animations) if (c != null) states.Add(new AnimationState { owner = this, name = c.name, clip = c });
            if (states.Count > 0 && states[0].owner != this)
            {
                List<AnimationState> own = new List<AnimationState>();
                foreach (AnimationState s in states)
                    own.Add(new AnimationState { owner = this, name = s.name, clip = s.clip, speed = s.speed, time = s.time, weight = s.weight, enabled = s.enabled });
                states = own;
            }
            return states;
        }

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in States()) if (s.name == name) return s;
                return null;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState s = this[newName];
            if (s == null) States().Add(s = new AnimationState { owner = this, name = newName });
            s.clip = clip;
        }

        public bool Play()
        {
            if (clip == null) return false;
            if (States().Find(s => s.clip == clip) == null) AddClip(clip, clip.name);
            return Play(States().Find(s => s.clip == clip).name);
        }

        // Starts the named state from its beginning and stops the others; a missing name plays nothing.
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null || !isActiveAndEnabled) return false;
            foreach (AnimationState s in States()) { s.enabled = false; s.weight = 0f; }
            state.enabled = true;
            state.weight = 1f;
            state.time = 0f;
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in States()) { s.enabled = false; s.time = 0f; }
        }
    }
}
