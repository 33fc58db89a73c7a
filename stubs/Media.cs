// Stand-in for Unity's legacy Animation, Animator, AudioSource, AudioClip, Renderer, Material and
// WaitForSeconds as src/ calls them. Not Unity: no clip is played for real. A clip runs for its
// length (1 s unless the scene says otherwise), and each start or change is logged in Host.log.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1
    }

    public enum PlayMode
    {
        StopAll = 4
    }

    public class AnimationState
    {
        public WrapMode wrapMode;
        public float speed = 1f;
        public float length = 1f;
    }

    // One clip plays at a time; a clip of WrapMode.Once stops after length / speed seconds, others loop.
    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        private string playing;
        private double since;

        public AnimationState this[string name]
        {
            get
            {
                if (!this.states.TryGetValue(name, out AnimationState state))
                    this.states[name] = state = new AnimationState();
                return state;
            }
        }

        public bool Play(string animation, PlayMode mode)
        {
            this.playing = animation;
            this.since = Host.time;
            Host.Log(this.name + " animates " + animation);
            return true;
        }

        public void CrossFade(string animation, float fadeLength)
        {
            this.Play(animation, PlayMode.StopAll);
        }

        public bool IsPlaying(string name)
        {
            AnimationState state = this[name];
            return this.playing == name && (state.wrapMode != WrapMode.Once || Host.time - this.since < state.length / state.speed);
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public int GetInteger(string name)
        {
            return this.integers.TryGetValue(name, out int value) ? value : 0;
        }

        public void SetInteger(string name, int value)
        {
            if (this.GetInteger(name) != value)
                Host.Log(this.name + " " + name + " " + value);
            this.integers[name] = value;
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    // Plays for the clip's length; a disabled source plays nothing, as in Unity.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        private double until;

        public bool isPlaying => this.until > Host.time;

        public void Play()
        {
            this.Begin(this.clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            this.Begin(clip);
        }

        public void Stop()
        {
            this.until = 0;
        }

        private void Begin(AudioClip sound)
        {
            if (!this.enabled)
                Host.Log(this.name + ": can not play a disabled audio source");
            else if (sound)
            {
                this.until = Host.time + sound.length;
                Host.Log(this.name + " sounds " + sound.name);
            }
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
