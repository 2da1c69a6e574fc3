// Stand-in for Unity's UnityEngine: the Animator and the legacy Animation, whose clip lengths the
// scene sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float length;
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float length = 1;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        /// <summary>
        /// Ignores layerIndex and gives the fixed length field, unlike Unity, which reports that
        /// layer's current state.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { length = length };
        }
    }

    public class Animation : Component
    {
        /// <summary>
        /// The clip that Play() plays; every clip lasts length seconds.
        /// </summary>
        public string clip;
        public float length = 1;
        public string playing { get; private set; }
        private float end;

        public bool isPlaying { get { return playing != null && Time.time < end; } }

        public void Play()
        {
            Play(clip);
        }

        public void Play(string animation)
        {
            playing = animation;
            end = Time.time + length;
        }

        /// <summary>
        /// No fade here, unlike Unity, which blends over time.
        /// </summary>
        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public void Stop()
        {
            playing = null;
        }

        public void Stop(string animation)
        {
            if (animation == playing) Stop();
        }
    }
}
