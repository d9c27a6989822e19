// Stand-in for Unity's engine, not Unity's code: animation, sound and art. Nothing is rendered or
// heard: clips have no length and play until stopped, and a sound played is written to the console.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Once, Loop, ClampForever }
    public enum PlayMode { StopSameLayer, StopAll }

    public class AnimationClip : Object { }
    public class AudioClip : Object { }
    public class Texture : Object { public int width; }
    public class GUITexture : Behaviour { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    public class AnimationState
    {
        public int layer;
        public WrapMode wrapMode;
        internal bool playing;
    }

    /// <summary>Holds a state for each clip name it is asked for.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>
        /// Any name gets a new state in this stub. Unity returns null for a clip the component does
        /// not hold.
        /// </summary>
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
        public void Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public void Play(string animation, PlayMode mode)
        {
            var state = this[animation];
            foreach (var other in states.Values)
                if (mode == PlayMode.StopAll || other.layer == state.layer) other.playing = false;
            state.playing = true;
        }
        /// <summary>
        /// fadeLength is ignored, so the switch is immediate; Unity blends over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => Play(animation, mode);
        public void Stop() { foreach (var s in states.Values) s.playing = false; }
        public void Stop(string name) { if (states.TryGetValue(name, out var s)) s.playing = false; }
        public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.playing;
        internal override void Copied() => states = states.ToDictionary(p => p.Key,
            p => new AnimationState { layer = p.Value.layer, wrapMode = p.Value.wrapMode, playing = p.Value.playing });
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Host.Played.Add(clip?.name);
            Console.WriteLine("PlayOneShot " + clip?.name + " " + volumeScale);
        }
    }
}
